/*
 * Builds a static table of emoticon entries, each pairing a drawable name with the hash-wrapped
 * token that stands for it in message text. The table is filled once by the static constructor,
 * and callers can look up an entry by its token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Text.Style;



namespace alsavex.bll
{
    public class ChatFace
    {
        public class FaceItem
        {
            public string imgName;
            public string imgTxt;
        }
        public static int PageCount = 0;
        public static int PageItemCount = 20;
        public static List<FaceItem> faceList=new List<FaceItem>();
        static ChatFace()
        {
            initData();
            // This is the ceiling of 101 / 20: five full pages plus one partial page gives 6.
            PageCount = faceList.Count / 20 + (faceList.Count % 20 == 0 ? 0 : 1);
        }
        public static void initData()
        {
            for (int i = 0; i < 101; i++)
            {
                var item = new FaceItem()
                {
                    imgName = string.Format("face_{0}", i),
                    imgTxt = string.Format("#face_{0}#", i)
                };
                faceList.Add(item);
            }
        }

        public static FaceItem GetItemForTxt(string txt)
        {
            // The match ignores case, so "#FACE_3#" finds face_3. It returns null when no token
            // matches.
            return faceList.FirstOrDefault(p => p.imgTxt.ToUpper() == txt.ToUpper());
        }
    }
}
