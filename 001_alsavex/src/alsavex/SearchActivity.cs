/*
 * Search entry page: up to nine buttons show hot words from NetworkManager.ConstList, and a typed
 * or tapped word is turned into a condition string passed as the wherestr extra to
 * ProductListForFindActivity. This page is not finished, so it stays beneath the results.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using alsavex.common;

namespace alsavex
{
    [Activity(Label = "SearchActivity", Theme = "@style/activity_base_style_no_title_black")]
    public class SearchActivity : Activity
    {
        /// <summary>
        /// Filled in layout order btn01 to btn09; setHotSearchWord fills them by index.
        /// </summary>
        private List<Button> list_Btns = new List<Button>();

        // 确认
        private ImageView iv_ok;
        // 返回
        private View layout_back;
        // 搜索框
        private EditText et_txt;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // User Interface
            SetContentView(Resource.Layout.page_search);
            setupView();
            setControl();
        }

        private void setupView()
        {
            layout_back = FindViewById<View>(Resource.Id.layout_back);
            iv_ok = FindViewById<ImageView>(Resource.Id.iv_ok);
            et_txt = FindViewById<EditText>(Resource.Id.et_txt);

            list_Btns.Add(FindViewById<Button>(Resource.Id.btn01));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn02));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn03));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn04));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn05));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn06));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn07));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn08));
            list_Btns.Add(FindViewById<Button>(Resource.Id.btn09));
        }

        private void setControl()
        {
            layout_back.Click += (sender, e) =>
                {
                    this.Finish();
                };
            iv_ok.Click += (sender, e) =>
                {
                    Search();
                };

            // Sets the keyboard action to Search so EditListener receives ImeAction.Search.
            et_txt.ImeOptions = ImeAction.Search;
            et_txt.SetOnEditorActionListener(new EditListener(this));

            setHotSearchWord();
        }

        private void setHotSearchWord()
        {
            // All buttons are hidden first, so those without a word stay Invisible and keep their
            // place in the layout.
            foreach(var btn in list_Btns)
            {
                btn.Visibility = ViewStates.Invisible;
            }

            // Only ConstList entries whose PARENTID equals "20" are used, in list order.
            var listTemp = NetworkManager.ConstList.FindAll(p => p.PARENTID == 20.ToString());

            int i = 0;
            foreach (var model in listTemp)
            {
                // Entries beyond the button count are ignored. Example: 4 matches show btn01 to
                // btn04, while 12 matches show only the first 9.
                if (i >= list_Btns.Count)
                    break;
                list_Btns[i].Text = model.SHOWNAME;
                list_Btns[i].Visibility = ViewStates.Visible;
                // Removing the handler before adding it keeps one handler per button if this
                // method runs again.
                list_Btns[i].Click -= Btn_Click;
                list_Btns[i++].Click += Btn_Click;
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            // Copies the word into the box so Search reads it from there.
            et_txt.Text = ((Button)sender).Text;
            Search();
        }

        private void Search()
        {
            string mSearchStr = et_txt.Text;

            if (!string.IsNullOrWhiteSpace(mSearchStr))
            {
                // Example: the text tea becomes search=tea,;, the same format as the category page
                // search.
                string serchStr = "search=" + mSearchStr + ",;";

                Intent intent = new Intent(this, typeof(ProductListForFindActivity));
                intent.PutExtra("wherestr", serchStr);
                
                this.StartActivity(intent);
            }
        }

        private class EditListener : Java.Lang.Object, TextView.IOnEditorActionListener
        {
            private SearchActivity activity;

            public EditListener(SearchActivity aty)
            {
                activity = aty;
            }

            public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
            {
                // Search action or Enter key runs Search and consumes the event; e is null for IME
                // actions, hence the check.
                if (actionId == ImeAction.Search || (e != null && e.KeyCode == Keycode.Enter))
                {
                    activity.Search();
                    return true;
                }
                return false;
            }
        }
    }
}
