// Stand-in for Android.App dialogs (Dialog, AlertDialog, ProgressDialog, DatePickerDialog): device windows with buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
    }

    public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public enum DialogButtonType { Positive = -1, Negative = -2 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.App
{
    /// <summary>A window over the activity: shown with Show, gone with Dismiss or Cancel (Back when cancelable).</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface, Device.IWindow
    {
        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        public string Title { get; protected set; } = "";
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        View content, placeholder;
        /// <summary>The dialog's own view, or an empty view of its activity (so that the dialog goes with the activity).</summary>
        public View Content { get => content ?? (placeholder ??= new View(Context)); protected set => content = value; }

        public event EventHandler CancelEvent;

        public void SetTitle(string title) => Title = title ?? "";
        public void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// The flag is ignored in this stub, unlike Android, where it sets whether a touch outside
        /// the dialog's window cancels it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }

        public virtual void Show()
        {
            IsShowing = true;
            Device.Phone.AddWindow(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Device.Phone.RemoveWindow(this);
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>What follows the title on the device's line: the message and the buttons.</summary>
        protected virtual string Body() => "";

        public virtual string Describe()
        {
            string body = Body();
            return "[dialog] " + (Title.Length > 0 && body.Length > 0 ? Title + ": " + body : Title + body);
        }

        public virtual bool Press(string button) => false;
        public void Back() { if (Cancelable) Cancel(); }
    }

    public class AlertDialog : Dialog
    {
        readonly SortedDictionary<int, (string text, Action<IDialogInterface, int> click)> buttons = new SortedDictionary<int, (string, Action<IDialogInterface, int>)>(Comparer<int>.Create((a, b) => b.CompareTo(a)));
        string[] items;
        IDialogInterfaceOnClickListener itemListener;

        public AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; } = "";
        public void SetMessage(string message) => Message = message ?? "";
        /// <summary>
        /// The icon id is ignored in this stub, unlike Android, which shows that icon beside the
        /// title.
        /// </summary>
        public void SetIcon(int resId) { }

        void SetButton(DialogButtonType which, string text, Action<IDialogInterface, int> click) => buttons[(int)which] = (text, click);
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Positive, text, (d, w) => handler?.Invoke(d, new DialogClickEventArgs(w)));
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Negative, text, (d, w) => handler?.Invoke(d, new DialogClickEventArgs(w)));
        public void SetButton(string text, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Positive, text, (d, w) => listener?.OnClick(d, w));

        protected override string Body()
        {
            var parts = new List<string>();
            if (Message.Length > 0) parts.Add(Message);
            if (items != null) parts.Add("(items: " + string.Join(", ", items) + ")");
            if (buttons.Count > 0) parts.Add("(buttons: " + string.Join(", ", buttons.Values.Select(b => b.text)) + ")");
            return string.Join(" ", parts);
        }

        /// <summary>A button runs its listener and closes the dialog, as Android does; an item does the same with its index.</summary>
        public override bool Press(string button)
        {
            foreach (var b in buttons)
                if (b.Value.text == button)
                {
                    b.Value.click?.Invoke(this, b.Key);
                    Dismiss();
                    return true;
                }
            int i = items == null ? -1 : Array.IndexOf(items, button);
            if (i < 0) return false;
            itemListener?.OnClick(this, i);
            Dismiss();
            return true;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            string title;
            View view;
            bool cancelable = true;
            string[] items;
            IDialogInterfaceOnClickListener itemListener;

            public Builder(Context context) { this.context = context; }
            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetView(View view) { this.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener) { this.items = items; itemListener = listener; return this; }

            public AlertDialog Create()
            {
                var d = new AlertDialog(context) { items = items, itemListener = itemListener };
                if (view != null) d.Content = view;
                d.SetTitle(title);
                d.SetCancelable(cancelable);
                return d;
            }
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public ProgressDialogStyle Style { get; private set; }
        public int Progress { get; set; }
        public bool Indeterminate { get; set; }
        public void SetProgressStyle(ProgressDialogStyle style) => Style = style;

        protected override string Body() => Style == ProgressDialogStyle.Horizontal ? (base.Body() + $" (progress {Progress}/100)").Trim() : base.Body();
    }

    /// <summary>A dialog that holds a date picker; its default buttons set the date or cancel.</summary>
    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener : Android.Runtime.IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            // date [ID] YYYY-M-D: sets the date picker of the dialog on top, or the date picker with that id.
            Device.Phone.Commands["date"] = (w, line) =>
            {
                if (w.Length < 2 || !DateTime.TryParse(w[w.Length - 1], out var date)) return "date [ID] YYYY-M-D";
                var picker = w.Length > 2 ? Device.Phone.Find(w[1]) as DatePicker : (Device.Phone.Windows.LastOrDefault() as DatePickerDialog)?.DatePicker;
                if (picker == null) return "no date picker";
                picker.DateTime = date;
                return null;
            };
        }

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.DateTime = new DateTime(year, monthOfYear + 1, dayOfMonth);
            Content = DatePicker;
            // These captions are fixed text in this stub, unlike Android's DatePickerDialog, whose
            // buttons take the system's localized captions.
            SetButton("确定", (s, e) => listener?.OnDateSet(DatePicker, DatePicker.DateTime.Year, DatePicker.DateTime.Month - 1, DatePicker.DateTime.Day));
            SetButton2("取消", (s, e) => { });
        }

        public DatePicker DatePicker { get; }
    }
}
