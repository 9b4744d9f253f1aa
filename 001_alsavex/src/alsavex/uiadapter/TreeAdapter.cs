/*
 * Shows a tree of TreeNodes as a flat, indented list. list_All holds every node, and list_Show
 * holds only the visible rows, starting with the roots (parentID 0). Tapping a row with children
 * either inserts its direct children after it or removes all of its visible descendants. The
 * tapped row is then marked selected, and selecting a leaf raises SelectNodesEvent. GetView draws
 * each row from its node's level, hasChild, expanded and selected flags.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using alsavex.model;

namespace alsavex.uiadapter
{
	public class TreeAdapter : BaseAdapter, View.IOnClickListener
	{
		private Activity activity;
		private List<TreeNodes> list_All;
		private List<TreeNodes> list_Show;

		/// <summary>
		/// Set to the last node passed to selectNodes.
		/// </summary>
		private TreeNodes selected_nodes;

		public event OnSelectNodesDelegate SelectNodesEvent;
		public void OnSelectNodesEvent(TreeNodes nodes)
		{
			if (SelectNodesEvent != null)
				SelectNodesEvent(nodes);
		}

		/// <summary>
		/// Up marks an expanded parent, down a collapsed one; leaves get no arrow.
		/// </summary>
		private string arrow_up = "∧";
		private string arrow_down = "∨";
		/// <summary>
		/// Spaces of indentation added per level in FormatText.
		/// </summary>
		private int text_space = 4;
		/// <summary>
		/// Resource IDs, resolved to colors through activity.Resources.GetColor in GetView.
		/// </summary>
		private int level_0_Sele_BackgroundColor = Resource.Color.sele_bac_level_0;
		private int level_1_Sele_BackgroundColor = Resource.Color.sele_bac_level_1;
		private int level_2_Sele_BackgroundColor = Resource.Color.black;
		private int level_0_NoSele_BackgroundColor = Resource.Color.sele_bac_level_0;
		private int level_1_NoSele_BackgroundColor = Resource.Color.nosele_bac_level_1;
		private int level_2_NoSele_BackgroundColor = Resource.Color.nosele_bac_level_1;
		private int level_0_FontColor = Resource.Color.black;

		private int level_1_FontColor = Resource.Color.level_1;

		private int level_2_FontColor = Resource.Color.level_1; 
		public TreeAdapter(Activity aty, List<TreeNodes> listall)
		{
			activity = aty;
			list_All = listall;

			// FindAll returns a new list, so inserting into or removing from list_Show leaves
			// list_All unchanged, though both share the same node objects and their flags.
			list_Show = listall.FindAll(tn => { return tn.parentID == 0; });
		}

		public override int Count
		{
			get { return list_Show.Count; }
		}


		public override long GetItemId(int position)
		{
			return position;
		}
		public override Java.Lang.Object GetItem(int position)
		{
			// Always null; row data is read through GetNodes instead.
			return null;
		}

		public TreeNodes GetNodes(int position)
		{
			return list_Show[position];
		}

		private ViewHolder holder;
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (convertView == null)
			{
				convertView = activity.LayoutInflater.Inflate(Resource.Layout.tree_item, null);
				holder = new ViewHolder();
				holder.mText = convertView.FindViewById<TextView>(Resource.Id.tree_textview);
				holder.mText_Arrow = convertView.FindViewById<TextView>(Resource.Id.tree_textview_arrow);
				holder.mImage = convertView.FindViewById<ImageView>(Resource.Id.tree_imageview);
				// Stored under a keyed tag because the plain Tag is overwritten with the row
				// position below.
				convertView.SetTag(Resource.Layout.tree_item, holder);
			}
			else
			{
				holder = (ViewHolder)convertView.GetTag(Resource.Layout.tree_item);
			}


			holder.mText.Text = FormatText(GetNodes(position));

			if (GetNodes(position).hasChild)
			{
				if (GetNodes(position).expanded == true)
				{
					holder.mText_Arrow.Text = arrow_up;
				}
				else
				{
					holder.mText_Arrow.Text = arrow_down;
				}
			}
			else
			{
				holder.mText_Arrow.Text = "";
			}

			if (GetNodes(position).level == 0)
			{
				holder.mText.SetTextColor(activity.Resources.GetColor(level_0_FontColor));
			}
			else if (GetNodes(position).level == 1)
			{
				holder.mText.SetTextColor(activity.Resources.GetColor(level_1_FontColor));
			}
			else if (GetNodes(position).level == 2)
			{
				holder.mText.SetTextColor(activity.Resources.GetColor(level_2_FontColor));
			}


			if (GetNodes(position).selected == true)
			{
				// A selected leaf always gets the level-2 selected color, whatever its level.
				if (!GetNodes(position).hasChild)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_2_Sele_BackgroundColor));
				}
				else if (GetNodes(position).level == 0)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_0_Sele_BackgroundColor));
				}
				else if (GetNodes(position).level == 1)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_1_Sele_BackgroundColor));
				}
				else if (GetNodes(position).level == 2)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_2_Sele_BackgroundColor));
				}

			}
			else
			{
				// A level other than 0, 1 or 2 sets no color, so a recycled view keeps its
				// previous background.
				if (GetNodes(position).level == 0)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_0_NoSele_BackgroundColor));
				}
				else if (GetNodes(position).level == 1)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_1_NoSele_BackgroundColor));
				}
				else if (GetNodes(position).level == 2)
				{
					convertView.SetBackgroundColor(activity.Resources.GetColor(level_2_NoSele_BackgroundColor));
				}


			}
			// OnClick parses this position back to find the tapped row.
			convertView.Tag = position;
			convertView.SetOnClickListener(this);
			return convertView;
		}
		/// <summary>
		/// Example: text "A" at level 2 gets 2 × 4 = 8 leading spaces; at level 0 it gets the two
		/// extra spaces below.
		/// </summary>
		public string FormatText(TreeNodes n)
		{
			var t = n.text;
			for (int i = 0; i < n.level; i++)
			{
				for(int j=0;j< text_space; j++)
				{
					t = " " + t;
				}
				
			}
			if (n.level == 0)
			{
				t = "  " + t;
			}
			return t;
		}

		public class ViewHolder : Java.Lang.Object
		{
			public TextView mText;
			public TextView mText_Arrow;
			public ImageView mImage;
		}

		public void OnClick(View view)
		{
			int position = int.Parse(view.Tag.ToString());
			TreeNodes curr_nodes = list_Show[position];
			if (curr_nodes.hasChild == true)
			{
				if (curr_nodes.expanded == true)
				{
					// getChild collects every visible descendant. Each one is marked collapsed, so
					// re-expanding this node shows only its direct children.
					List<TreeNodes> list_child = new List<TreeNodes>();
					getChild(list_child, curr_nodes);
					foreach (TreeNodes tn in list_child)
					{
						tn.expanded = false;
						list_Show.Remove(tn);
					}
					curr_nodes.expanded = false;
				}
				else
				{
					// Only direct children are inserted, right after the tapped row.
					List<TreeNodes> list_child = list_All.FindAll(n => { return n.parentID == curr_nodes.id; });
					if (getSelectNodes() != null)
					{
						foreach (TreeNodes n in list_child)
						{
							n.selected = false;
						}
					}

					list_Show.InsertRange(position + 1, list_child);
					curr_nodes.expanded = true;
				}
			}
			// Runs for parents as well as leaves; only leaves raise the event.
			selectNodes(curr_nodes);
			NotifyDataSetChanged();
		}

		private void selectNodes(TreeNodes nodes)
		{
			// Only visible rows are updated; nodes hidden from list_Show keep their selected flag.
			foreach (TreeNodes tn in list_Show)
			{
				if (tn == nodes)
				{
					selected_nodes = tn;
                    if (!tn.hasChild)
                    {
                        OnSelectNodesEvent(tn);
                    }
					tn.selected = true;
				}
				else
				{
					tn.selected = false;
				}
			}
		}

		private TreeNodes getSelectNodes()
		{
			foreach (TreeNodes tn in list_Show)
			{
				if (tn.selected == true)
				{
					return tn;
				}
			}
			return null;
		}


		private void getChild(List<TreeNodes> list_child, TreeNodes node)
		{
			// Searches list_Show only; descendants of collapsed children were already removed when
			// those children collapsed.
			List<TreeNodes> list_node = list_Show.FindAll(n => { return n.parentID == node.id; });
			list_child.AddRange(list_node);
			foreach (TreeNodes nd in list_node)
			{
				getChild(list_child, nd);
			}
		}

        public delegate void OnSelectNodesDelegate(TreeNodes nodes);

    }
}
