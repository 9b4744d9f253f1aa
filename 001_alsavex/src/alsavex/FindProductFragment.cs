/*
 * Builds a product-finding screen with two modes that a radio group switches between: a category
 * browser and a filter form. On first view creation it fetches the full category list into pcList
 * on a loading-dialog task, then on the UI thread looks up the views and wires the handlers. Every
 * later list and card is derived from that one pcList. Browse mode shows top-level categories
 * (SJID "0") on the left and the selected category's children in the grid on the right, and the
 * first row is clicked automatically after layout. Filter mode, like the keyword search, builds a
 * where string and passes it as the "wherestr" extra to ProductListForFindActivity.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using alsavex.bll.helper;
using System.Collections.Generic;
using alsavex.bll;
using System;
using alsavex.uiadapter;

using System.Linq;
using Android.Support.V4.App;

namespace alsavex
{
    /// <summary>
    /// 找商品
    /// </summary>
    public class FindProductFragment:Android.Support.V4.App.Fragment,GestureDetector.IOnGestureListener
    {
        private Activity mContext;
        private View view;
        private TextView tv_serch;
        private ImageView btn_serch;

        private View layout_find_category;
        private View layout_find_condition;
        private RadioGroup rb_model;

        private ListView listview_ProductCategory;
        private myGridView gridview_ProductList;
        /// <summary>
        /// Static, so every instance of this fragment shares one value.
        /// </summary>
        private static TreeAdapter treeAdapter;
        /// <summary>
        /// Flat list of all categories, linked by each entry's SJID pointing at a parent's ID, with
        /// "0" marking top level. It is filled once in OnCreateView and read by every list and card
        /// builder, so those builders must run after the fetch finishes.
        /// </summary>
        private List<ProductCategoryInfo> pcList = new List<ProductCategoryInfo>();
        private List<alsavex.model.TreeNodes> treeNodes_all = new List<alsavex.model.TreeNodes>();

        private View layout_category;
        private AutoWrapLayout layout_category_card;
        private LinearLayout layout_clb;
        private LayoutInflater layoutInflater;

        private EditText edt_pricefrom;
        private EditText edt_priceto;
        
        private Button btn_find;



        private FindCategoryListAdapter fclAdapter;
        private ImageView iv_search;
        /// <summary>
        /// Index into the top-level categories of the card that starts checked and whose attribute
        /// sections are built first; 0 selects the first card.
        /// </summary>
        private int defaultCategoryIdx = 0;

        private GestureDetector gestureDetector;

        /// <summary>
        /// Incremented by initNodes on every call.
        /// </summary>
        private int nlevel = 0;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mContext = Activity;

            layoutInflater = LayoutInflater.From(Activity);
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The inflated view is kept in a field and returned again when the view is recreated,
            // so the fetch and handler wiring run only once per fragment instance. On reuse, the
            // view is first detached from its old parent, because a view that still has a parent
            // cannot be added to a new container.
            if (view == null)
            {
                view = inflater.Inflate(Resource.Layout.layout_find, null);
                pcList.Clear();

                // The fetch runs in the action handed to Run, and the view work is posted back
                // with RunOnUiThread because it touches views and needs pcList filled. Until then,
                // every view field assigned in setupView stays null.
                new LoadingDialogRun(Activity).Show("提示", "请稍后...").Run(() =>
                {
                    // Passed by ref, so the call may fill the existing list or replace it.
                    NetworkManager.AllProductCategoryListAsk(ref pcList);
                    ((Activity)Activity).RunOnUiThread(()=>{
                        setupView();
                        setControl();
                    });
                });
            }
            else
            {
                ViewGroup parent = (ViewGroup)view.Parent;
                if (parent != null)
                {
                    parent.RemoveView(view);
                }
            }
            return view;
        }

        /// <summary>
        /// Only looks up views and sets the title; setControl depends on these fields, so it must
        /// run after this method.
        /// </summary>
        private void setupView()
        {
            TextView tv_title_middle = view.FindViewById<TextView>(Resource.Id.tv_title_middle);
            tv_serch = view.FindViewById<TextView>(Resource.Id.layout_serch_text_input);
            btn_serch = view.FindViewById<ImageView>(Resource.Id.layout_serch_text_search);
            tv_title_middle.SetText(Resource.String.title_find);

            layout_find_category = view.FindViewById<View>(Resource.Id.layout_find_category);
            layout_find_condition = view.FindViewById<View>(Resource.Id.layout_find_condition);
            rb_model = view.FindViewById<RadioGroup>(Resource.Id.layout_find_model);

            listview_ProductCategory = view.FindViewById<ListView>(Resource.Id.layout_find_category_listview);
            gridview_ProductList = view.FindViewById<myGridView>(Resource.Id.layout_find_category_gridview);

            layout_category = view.FindViewById<View>(Resource.Id.layout_find_condition_category);
            layout_category_card = view.FindViewById<AutoWrapLayout>(Resource.Id.layout_find_condition_category_card);

            layout_clb = view.FindViewById<LinearLayout>(Resource.Id.layout_find_condition_clb);

            edt_pricefrom = view.FindViewById<EditText>(Resource.Id.layout_find_condition_edt_pricefrom);
            edt_priceto = view.FindViewById<EditText>(Resource.Id.layout_find_condition_edt_priceto);

            btn_find = view.FindViewById<Button>(Resource.Id.layout_find_btn_search);
        }

        private void setControl()
        {
            // Switches panels by visibility alone; a checked id other than the two mode buttons
            // leaves both panels as they are.
            rb_model.CheckedChange += (sender, e) =>
            {
                if (e.CheckedId == Resource.Id.layout_find_model_categoty)
                {
                    layout_find_category.Visibility = ViewStates.Visible;
                    layout_find_condition.Visibility = ViewStates.Gone;
                }
                else if (e.CheckedId == Resource.Id.layout_find_model_condition)
                {
                    layout_find_category.Visibility = ViewStates.Gone;
                    layout_find_condition.Visibility = ViewStates.Visible;
                }
            };

            //left category list
            FindCategoryAdapter adapter = new FindCategoryAdapter(Activity);
            // Only top-level entries go to the left list; their children are shown on the right
            // through showList.
            adapter.lists = pcList.Where(p => p.SJID == "0").ToList();
            listview_ProductCategory.Adapter = adapter;

            //right product list
            fclAdapter = new FindCategoryListAdapter(Activity, gridview_ProductList);
            gridview_ProductList.Adapter = fclAdapter;

            listview_ProductCategory.ItemClick += listview_ProductCategory_ItemClick;

            setControl_condition();


            //第一个元素主动点一把
            listview_ProductCategory.AddOnLayoutChangeListener(new layoutChangeListener(listview_ProductCategory));

            // Fills the grid with the first top-level category's children right away; the count
            // check keeps First() from running on an empty list.
            if (pcList.Count > 0)
            {
                showList(pcList.Where(p => p.SJID == "0").First().ID);
            }

            //列表搜索字段
            btn_serch.Click += (object param0, EventArgs param1) =>
            {
                // Whitespace-only input is ignored. Otherwise the keyword becomes a one-clause
                // where string, e.g. "shoe" gives "search=shoe,;".
                string tKeyword = tv_serch.Text;
                if (!string.IsNullOrWhiteSpace(tKeyword))
                {
                    string where = ("search=" + tKeyword + ",;");
                    Intent intent = new Intent(Activity, typeof(ProductListForFindActivity));
                    intent.PutExtra("wherestr", where);
                    StartActivity(intent);
                }
            };
            // This icon opens SearchActivity without passing any criteria.
            iv_search = view.FindViewById<ImageView>(Resource.Id.layout_find_search_button);
            iv_search.Click += (object param0, EventArgs param1) =>
            {
                StartActivity(new Intent(Activity, typeof(SearchActivity)));
            };

        }

        /// <summary>
        /// 左侧大分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void listview_ProductCategory_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            myToast.Show(Activity, "tt", ToastLength.Long);
        }


        /// <summary>
        /// 左侧大分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void listview_ProductCategory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Only rows currently on screen exist as child views, so this loop restyles the
            // visible rows, matching each one to its adapter position.
            for (int i = 0; i < ((ViewGroup)(e.Parent)).ChildCount; i++)
            {
                View vChild = ((ViewGroup)(e.Parent)).GetChildAt(i);
                TextView textView = vChild.FindViewById<TextView>(Resource.Id.find_category_text);
                View viewBar = vChild.FindViewById<View>(Resource.Id.find_category_flag);

                // e.Position is an adapter position, while i indexes only the rows on screen, so
                // FirstVisiblePosition is added to compare them. For example, with rows 3 to 8
                // visible, a click on position 5 matches the child at i = 2.
                if (e.Position == e.Parent.FirstVisiblePosition + i)
                {
                    //分类选中效果
                    textView.SetBackgroundResource(Resource.Color.white);
                    viewBar.SetBackgroundResource(Resource.Color.qianhong);
                    textView.SetTextColor(Resources.GetColor(Resource.Color.qianhong));

                    // The category ID is read from a tag stored under the text view's own resource
                    // id, so the row adapter must set that tag. Only the matching row reaches
                    // showList.
                    string categoryId = textView.GetTag(Resource.Id.find_category_text).ToString();
                    showList(categoryId);
                }
                else
                {
                    //恢复选中
                    textView.SetBackgroundResource(Resource.Color.baise);
                    viewBar.SetBackgroundResource(Resource.Color.white);
                    textView.SetTextColor(Resources.GetColor(Resource.Color.hui));
                }

            }
        }

        /// <summary>
        /// 右侧显示列表
        /// </summary>
        /// <param name="sjid"></param>
        private void showList(string sjid)
        {
            // Keeps only direct children, meaning entries whose SJID equals the given ID. A
            // category with no children leaves the grid empty.
            fclAdapter.lists = pcList.Where(p => p.SJID == sjid).ToList();
            fclAdapter.NotifyDataSetChanged();
        }

        private void bindData(int mCategoryID)
        {
        }



        /// <summary>
        /// Builds the category cards first, then hooks the find button. The where string is the
        /// category part and the attribute part, each followed by ";", e.g.
        /// "splb=12,;clb=5:31,32,|;". When nothing is checked, the result is ";;".
        /// </summary>
        private void setControl_condition()
        {
            //分类
            setControl_condition_category();

            btn_find.Click += (object param0, EventArgs param1) =>
            {
                String where = "";

                where = where + getControl_condition_category() + ";";
                
                where = where + getControl_condition_clb() + ";";
                    

                Intent intent = new Intent(Activity, typeof(ProductListForFindActivity));
                intent.PutExtra("wherestr", where);
                StartActivity(intent);
            };
        }
        private void setControl_condition_category()
        {
            layout_category_card.SingleCheck = true;
            // Parses SJID as an int instead of comparing strings as browse mode does, so a
            // non-numeric SJID throws FormatException here.
            List<ProductCategoryInfo> hyCategorys = pcList.FindAll(p => int.Parse(p.SJID) == 0);

            for (int i = 0; i < hyCategorys.Count; i++)
            {
                ProductCategoryInfo category = hyCategorys[i];
                
                CheckBox rb = new CheckBox(Activity);
                


                // Only the card at defaultCategoryIdx starts checked.
                if (i == defaultCategoryIdx)
                {
                    rb.Checked = true;
                }

                // The "splb" category becomes the key and the category ID the value when
                // getControl_condition_category builds its clause.
                AutoWrapLayout.checkData data = new AutoWrapLayout.checkData();
                data.text = category.SPLBMC;
                data.category = "splb";
                data.value = category.ID;
                rb.Tag = data;

                AutoWrapLayout.setDefaultStyle(rb);
                layout_category_card.addView(rb, i);
            }

            // Picking a category card rebuilds the attribute sections for that category's ID.
            layout_category_card.SelectEvent += (v) =>
            {
                if (v.Tag is AutoWrapLayout.checkData)
                {
                    AutoWrapLayout.checkData data = v.Tag as AutoWrapLayout.checkData;
                    setControl_condition_clb(int.Parse(data.value));
                }
            };

            // Builds the attribute sections for the default card at startup; the count check
            // avoids indexing an empty list.
            if (hyCategorys.Count > 0)
            {
                setControl_condition_clb(int.Parse(hyCategorys[defaultCategoryIdx].ID));
            }
        }



        /// <summary>
        /// Clears the attribute area, then keeps the NetworkManager.ConstList entries whose SPLBBID
        /// equals the category id as a string. It inflates one section per distinct (PARENTID,
        /// TITLE) pair, each with a title and one checkbox per entry.
        /// </summary>
        private void setControl_condition_clb(int id)
        {
            layout_clb.RemoveAllViews();

            List<Const> clbs = NetworkManager.ConstList.FindAll(p=>p.SPLBBID == id.ToString());

            // Because grouping uses both PARENTID and TITLE, one PARENTID with two titles yields
            // two sections. Each of those sections lists every entry of that PARENTID, since the
            // children are filtered by PARENTID alone.
            var groupedClbs = from clb in clbs
                              group clb by new { clb.PARENTID, clb.TITLE }
                                              into g
                                              select new { g.Key.PARENTID, g.Key.TITLE };

            foreach (var itemgroup in groupedClbs)
            {
                View v = layoutInflater.Inflate(Resource.Layout.layout_find_adapter_clb, null);
                layout_clb.AddView(v);
                TextView tv = v.FindViewById<TextView>(Resource.Id.layout_find_adapter_clb_tv_title);
                tv.Text = itemgroup.TITLE;

                AutoWrapLayout layout_card = v.FindViewById<AutoWrapLayout>(Resource.Id.layout_find_condition_clb_card);

                var clbsChilden = clbs.FindAll(p=>p.PARENTID==itemgroup.PARENTID   );
                foreach (var itemChild in clbsChilden)
                {
                    CheckBox cb = new CheckBox(Activity);

                    AutoWrapLayout.checkData data = new AutoWrapLayout.checkData();
                    data.text = itemChild.SHOWNAME;
                    // PARENTID becomes this section's key in getControl_condition_clb, so every
                    // checkbox in a section carries the same category.
                    data.category = itemChild.PARENTID;
                    data.value = itemChild.ID;
                    cb.Tag = data;

                    AutoWrapLayout.setDefaultStyle(cb);
                    layout_card.addView(cb);
                }
            }
        }

        /// <summary>
        /// Joins the values of the checked cards, each followed by a comma, and takes the key from
        /// the last checked card. For example, checked IDs 3 and 7 give "splb=3,7,"; no check gives
        /// "".
        /// </summary>
        private string getControl_condition_category()
        {
            string where = "";
            string key = "";
            string value = "";
            List<CheckBox> listChildren = layout_category_card.getChecked();
            foreach (CheckBox child in listChildren)
            {
                Java.Lang.Object ob = child.Tag;
                if (ob is AutoWrapLayout.checkData)
                {
                    AutoWrapLayout.checkData data = ob as AutoWrapLayout.checkData;
                    key = data.category;
                    value = value + data.value + ",";
                }
            }

            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(value))
            {
                return "";
            }
            return key + "=" + value;



        }
        /// <summary>
        /// Each section with a checked box adds "PARENTID:id,id,|" after "clb=". For example, two
        /// sections give "clb=5:31,32,|9:40,|". The key is constant, so the result is empty only
        /// when no section has a check.
        /// </summary>
        private string getControl_condition_clb()
        {
            string key = "clb";
            string value = "";

            for (int i = 0; i < layout_clb.ChildCount; i++)
            {
                View v = layout_clb.GetChildAt(i);
                AutoWrapLayout layout_card = v.FindViewById<AutoWrapLayout>(Resource.Id.layout_find_condition_clb_card);
                // Children without the card layout are skipped.
                if (layout_card != null)
                {

                    List<CheckBox> listChildren = layout_card.getChecked();
                    //拼数据
                    string clbkey = "";
                    string clbvalue = "";
                    foreach (CheckBox child in listChildren)
                    {
                        Java.Lang.Object ob = child.Tag;
                        if (ob is AutoWrapLayout.checkData)
                        {
                            AutoWrapLayout.checkData data = ob as AutoWrapLayout.checkData;
                            clbkey = data.category;
                            clbvalue = clbvalue + data.value + ",";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(clbkey) && !string.IsNullOrWhiteSpace(clbvalue))
                    {
                        value = value + clbkey + ":" + clbvalue + "|";	
                    }

                }
            }

            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(value))
            {
                return "";
            }
            return key + "=" + value;

        }



        /// <summary>
        /// Returns "" while the category panel is hidden. Otherwise it expects the card layout's
        /// first child to be a RadioGroup and joins the tags of its checked RadioButtons with
        /// commas, trimming the final comma; any other first child gives "".
        /// </summary>
        private string getCondition_category_()
        {
            if (layout_category.Visibility != ViewStates.Visible)
            {
                return "";
            }

            string sqlCategory = "";

            if (layout_category_card.ChildCount >= 1)
            {
                View v = layout_category_card.GetChildAt(0);
                RadioGroup rbGroup = v as RadioGroup;
                if (rbGroup != null)
                {
                    for (int i = 0; i < rbGroup.ChildCount; i++)
                    {
                        RadioButton rb = (RadioButton)rbGroup.GetChildAt(i);
                        if (rb.Checked)
                        {
                            sqlCategory = sqlCategory + rb.Tag.ToString() + ",";
                        }
                    }
                }
            }

            return sqlCategory.TrimEnd(',');
        }




        private void treeAdapter_SelectNodesEvent(alsavex.model.TreeNodes nodes)
        {
            bindData(nodes.id);
        }

        /// <summary>
        /// Walks depth-first. For each entry whose SJID parses to sjid, it adds a node one level
        /// below its parent (level 0 at the root) and then recurses on that node's ID, so each node
        /// is followed by all its descendants in treeNodes_all.
        /// </summary>
        private void initNodes(int sjid, alsavex.model.TreeNodes parentNode, List<ProductCategoryInfo> list)
        {

            var childs = list.FindAll(pc => sjid == int.Parse(pc.SJID));

            
            if (parentNode != null)
            {
                // A parent is marked as having children only after its own children have been
                // looked up in this call.
                parentNode.hasChild = childs.Count > 0;
            }

            foreach (var child in childs)
            {
                var node = new alsavex.model.TreeNodes();
                node.id = int.Parse(child.ID);
                node.expanded = false;
                node.level = parentNode == null ? 0 : parentNode.level + 1;
                node.parentID = parentNode == null ? 0 : parentNode.id;
                node.hasChild = false;
                node.hasParent = parentNode == null ? false : true;
                node.text = child.SPLBMC;

                treeNodes_all.Add(node);

                initNodes(int.Parse(child.ID), node, list);
            }
    
            // Runs on every call, including calls for leaves, so it counts calls rather than tree
            // depth.
            nlevel++;
        }



        /// <summary>
        /// 添加自动选中
        /// </summary>
        private class layoutChangeListener :Java.Lang.Object, View.IOnLayoutChangeListener
        {
            ListView listView;
            /// <summary>
            /// Ensures the automatic click happens once, even though layout changes keep firing.
            /// </summary>
            bool bFirst;
            public layoutChangeListener(ListView lv)
            {
                this.listView = lv;
            }

            public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                if (!bFirst)
                {
                    bFirst = true;
                    // Runs after layout because row views exist only then. The synthetic click on
                    // position 0 goes through listview_ProductCategory_ItemClick, which highlights
                    // the first row and shows its children.
                    listView.PerformItemClick(listView.GetChildAt(0), 0, listView.GetItemIdAtPosition(0));
                }
            }
        }
        #region OnGestureListener
        public bool OnDown(MotionEvent e)
        {
            return false;
        }
        /// <summary>
        /// A leftward swipe of more than 120 px switches to filter mode, and a rightward one to
        /// category mode. The radio group's CheckedChange handler then swaps the panels; smaller
        /// swipes are not consumed.
        /// </summary>
        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (e1.GetX() - e2.GetX() > 120)
            {
                this.rb_model.Check(Resource.Id.layout_find_model_condition);
                return true;
            }
            else if (e1.GetX() - e2.GetX() < -120)
            {
                this.rb_model.Check(Resource.Id.layout_find_model_categoty);
                return true;
            }
            return false;
        }
        public void OnLongPress(MotionEvent e)
        {

        }
        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }
        public void OnShowPress(MotionEvent e)
        {
        }
        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }
        #endregion
    }
}
