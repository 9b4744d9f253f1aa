/*
 * Returns a view's position on the screen together with the size it asks for when measured without
 * limits, packed into one rectangle.
 */
using Android.Widget;
using Android.Graphics;
using Android.Content;
using System.Drawing;
using Android.Views;

public class UICommon
{ 
    public static Rectangle GetLocation(View v)
    {
        Rectangle m_temp = new Rectangle();

        int[] location = new int[2];
        v.GetLocationOnScreen(location);
        m_temp.X = location[0];
        m_temp.Y = location[1];

        // Unspecified specs make the view report its natural size rather than its laid-out size.
        int w = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
        int h = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
        v.Measure(w, h);

        m_temp.Width = v.MeasuredWidth;
        m_temp.Height = v.MeasuredHeight;

        return m_temp;
    }
}
