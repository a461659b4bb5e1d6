#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
//
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;

#endregion

namespace TreNotes
{
//
// Main Window

internal partial class MainForm
{
// 検査：ItemMenu更新
private void BeforeItemContextMenu()
{
UltraTreeNode hSelect;
BasicItem gItem = null;
StdItem hItem = null;
string[] StatusKeys;
// A selected node whose Tag is a BasicItem is required; neither hSelect nor gItem is checked.
hSelect = hMainTree.GetSelectedNode();
gItem =(BasicItem)hSelect.Tag;
switch(gItem.Type)
	{
case ItemType.ItemFolder:
	ResetItemMenu(false);
	BarMgr.Tools["Child"].SharedProps.Enabled = true;
	BarMgr.Tools["Rename"].SharedProps.Enabled = true;
	if(CurFile.View == ViewType.DefaultView)
		{
		BarMgr.Tools["ApplyAttr"].SharedProps.Enabled = true;
		BarMgr.Tools["OrderManual"].SharedProps.Enabled = true;
		}
	else
		{
		BarMgr.Tools["OrderBy"].SharedProps.Enabled = true;
// Can only used with TrueView mode and not available in OtherView mode.
		BarMgr.Tools["OrderManual"].SharedProps.Enabled = false;
		// Configs.Orders is indexed by the sort value, so its order must match SortType's
		// numbering.
		BarMgr.Tools["Ascending"].SharedProps.Enabled = true;
		BarMgr.Tools["Descending"].SharedProps.Enabled = true;
		((StateButtonTool)BarMgr.Tools[Configs.Orders[CurFile.OtherSort]]).InitializeChecked(true);
		string SortDirKey;
		if(CurFile.OtherSortAsc)
			SortDirKey = "Ascending";
		else
			SortDirKey = "Descending";
		((StateButtonTool)BarMgr.Tools[SortDirKey]).InitializeChecked(true);
		}
	break;
case ItemType.Standard:
	hItem =(StdItem)hSelect.Tag;
	// Priority is 1-based: priority 1 selects combo index 0.
	ResetItemMenu(true);
	((ComboBoxTool)BarMgr.Tools["Priority"]).SelectedIndex = hItem.Priority - 1;
	((PopupColorPickerTool)BarMgr.Tools["Colour"]).SelectedColor = StdColours.GetColourForDisplay(hItem.TextColour);
	((StateButtonTool)BarMgr.Tools["SetShowIcon"]).InitializeChecked(hItem.ShowIcon);
	((StateButtonTool)BarMgr.Tools["SetItalic"]).InitializeChecked(hItem.Italic);
	((StateButtonTool)BarMgr.Tools["SetBold"]).InitializeChecked(hItem.Bold);
	// Array order must match StatusType's values 0 to 2.
	StatusKeys = new string[3] {"StatNone", "StatCheckbox", "StatProgress"};
	((StateButtonTool)BarMgr.Tools[StatusKeys[(int)hItem.StatusType]]).InitializeChecked(true);
// Display List[AttrListEx] option is disabled if the Parent Count is zero.
	BarMgr.Tools["ApplyAttr"].SharedProps.Enabled = hItem.Count > 0;
// True view mode only
	if(CurFile.View != ViewType.DefaultView)
		{
		// Outside All view these are forced off after ApplyAttr was set from the child count, so
		// the count only matters in All view.
		BarMgr.Tools["ApplyAttr"].SharedProps.Enabled = false;
		BarMgr.Tools["OrderBy"].SharedProps.Enabled = false;
		BarMgr.Tools["ItemCut"].SharedProps.Enabled = false;
		BarMgr.Tools["ItemCopy"].SharedProps.Enabled = false;
		BarMgr.Tools["ItemPaste"].SharedProps.Enabled = false;
		}
	// If the ViewNote pane does not exist, ImportNote keeps the enabled state from
	// ResetItemMenu(true).
	DockablePaneBase p = DockMgr.PaneFromKey("ViewNote");
	if(p != null)
		{
		BarMgr.Tools["ImportNote"].SharedProps.Enabled = !p.Closed;
		}
	break;
case ItemType.ViewFolder:
	ResetItemMenu(false);
	BarMgr.Tools["Child"].SharedProps.Enabled = true;
	break;
	}
// Runs after the switch, so in All view it overrides the Paste, OrderBy and direction states the
// switch set for every item type.
if(CurFile.View == ViewType.DefaultView)
	{
	// A null ClipItem disables Paste; otherwise the clip item decides whether it can go under this
	// node.
	bool bHasClipItem = ClipItem != null;
	if(bHasClipItem)
		bHasClipItem = ClipItem.CanPaste(hSelect);
// Paste option is enabled only when the clipboard item can be pasted here.
	BarMgr.Tools["ItemPaste"].SharedProps.Enabled = bHasClipItem;
// Sorting option is disabled when there is no items under the item selected.
	BarMgr.Tools["OrderBy"].SharedProps.Enabled = gItem.Count > 0;
// Display selected order.
	((StateButtonTool)BarMgr.Tools[Configs.Orders[gItem.SortKey]]).InitializeChecked(true);
	string SortDirKey;
	if(gItem.Ascending)
		SortDirKey = "Ascending";
	else
		SortDirKey = "Descending";
	((StateButtonTool)BarMgr.Tools[SortDirKey]).InitializeChecked(true);
	if(gItem.SortKey == SortType.SortManual)
		{
// Manual sort: disable direction.
		BarMgr.Tools["Ascending"].SharedProps.Enabled = false;
		BarMgr.Tools["Descending"].SharedProps.Enabled = false;
		}
	else
		{
		BarMgr.Tools["Ascending"].SharedProps.Enabled = true;
		BarMgr.Tools["Descending"].SharedProps.Enabled = true;
		}
	}
}

// Enable or disable items in SubMenu.
private void ResetItemMenu(bool bSet)
{
BarMgr.Tools["Sibling"].SharedProps.Enabled = bSet;
BarMgr.Tools["Child"].SharedProps.Enabled = bSet;
BarMgr.Tools["Modify"].SharedProps.Enabled = bSet;
BarMgr.Tools["Rename"].SharedProps.Enabled = bSet;
BarMgr.Tools["MakeCopy"].SharedProps.Enabled = bSet;
BarMgr.Tools["ChgPos"].SharedProps.Enabled = bSet;
BarMgr.Tools["ChgIcon"].SharedProps.Enabled = bSet;
BarMgr.Tools["Priority"].SharedProps.Enabled = bSet;
BarMgr.Tools["ItemSet"].SharedProps.Enabled = bSet;
BarMgr.Tools["Colour"].SharedProps.Enabled = bSet;
BarMgr.Tools["ApplyAttr"].SharedProps.Enabled = bSet;
BarMgr.Tools["OrderBy"].SharedProps.Enabled = bSet;
BarMgr.Tools["ItemCut"].SharedProps.Enabled = bSet;
BarMgr.Tools["ItemCopy"].SharedProps.Enabled = bSet;
BarMgr.Tools["ItemPaste"].SharedProps.Enabled = bSet;
BarMgr.Tools["ItemDelete"].SharedProps.Enabled = bSet;
BarMgr.Tools["ClearNote"].SharedProps.Enabled = bSet;
BarMgr.Tools["ImportNote"].SharedProps.Enabled = bSet;
BarMgr.Tools["ExportNote"].SharedProps.Enabled = bSet;
}

// View menu
private void BeforeViewMenu()
{
string[] ViewKeys;
// Order must match ViewType's values.
ViewKeys = new string[4] {"ViewDefault", "ViewCategory", "ViewDue", "ViewPriority"};
((StateButtonTool)BarMgr.Tools[ViewKeys[(int)CurFile.View]]).InitializeChecked(true);
((StateButtonTool)BarMgr.Tools["HideDone"]).InitializeChecked(CurFile.HideCompleted);
((StateButtonTool)BarMgr.Tools["HideNoStat"]).InitializeChecked(CurFile.HideNoStatus);
((StateButtonTool)BarMgr.Tools["HideCheck"]).InitializeChecked(CurFile.HideCheckBox);
((StateButtonTool)BarMgr.Tools["HideProgress"]).InitializeChecked(CurFile.HideProgressBar);
((StateButtonTool)BarMgr.Tools["ShowDue"]).InitializeChecked(CurFile.ShowDueDate);
((StateButtonTool)BarMgr.Tools["ShowPriority"]).InitializeChecked(CurFile.ShowPriority);
((StateButtonTool)BarMgr.Tools["ShowStatistics"]).InitializeChecked(CurFile.ShowStat);
((StateButtonTool)BarMgr.Tools["ReadOnlyNotes"]).InitializeChecked(CurFile.ReadOnlyNotes);
//
BarMgr.Tools["ShowStatistics"].SharedProps.Enabled = AppData.CurFile.View == ViewType.DefaultView;
}
//
// 機能：ItemMenu非表示項目更新
private void UpdateItemUI()
{
UltraTreeNode hSelect = null;
bool bAllow = false;
bool bNoRoot;	// ルートにててない
UltraTreeNode hParent = null;	// 親
StdItem hItem;
BasicItem gItem = null;
// bNoToolClick stays true for the whole menu refresh and is cleared after it, so both calls,
// including their checked-state and Priority changes, must stay inside this pair.
bNoToolClick = true;
BeforeItemContextMenu();
BeforeLinksMenu();
bNoToolClick = false;
if(MainTree.SelectedNodes.Count > 0 && !bAllow)
	{
	hSelect = hMainTree.GetSelectedNode();
	// Exact type test: a subclass of StdItem does not count, and a null Tag counts as not
	// standard.
	bNoRoot = false;
	if(hSelect.Tag != null)
		bNoRoot = (hSelect.Tag.GetType() == typeof(StdItem));
// リンクメニュー更新
	BarMgr.Tools["FileLink"].SharedProps.Enabled = bNoRoot;
	BarMgr.Tools["UrlLink"].SharedProps.Enabled = bNoRoot;
	BarMgr.Tools["EmailLink"].SharedProps.Enabled = bNoRoot;
	BarMgr.Tools["ItemLink"].SharedProps.Enabled = bNoRoot;
	BarMgr.Tools["PhoneLink"].SharedProps.Enabled = bNoRoot;
// （選択アイテムの必要かどうか検査は上より下のほうが早いが、
// 選択アイテムが不必要な時は下で検査しないといけない）
// 同胞がいない場合上下操作不可能
	if(CurFile.View == ViewType.DefaultView &&
		hSelect.Tag != null && hSelect.Tag.GetType() == typeof(StdItem))
		{
		hItem =(StdItem)hSelect.Tag;
// 取りあえず親を取り出す。
		gItem = hItem.Parent;
		// A StdItem node always has a parent node here. An only child is both first and last, so
		// MoveUp and MoveDown are both disabled.
		hParent = hSelect.Parent;
// 先頭と最後か探し出す。
		bool bFirst = (object.ReferenceEquals(hParent.Nodes[0], hSelect));
		bool bLast = (object.ReferenceEquals(hParent.Nodes[hParent.Nodes.Count - 1], hSelect));
		if(gItem.SortKey == SortType.SortManual)
			{
			BarMgr.Tools["MoveUp"].SharedProps.Enabled = !bFirst;
			BarMgr.Tools["MoveDown"].SharedProps.Enabled = !bLast;
			// Level 1 items have no level above to move to.
			BarMgr.Tools["UpLevel"].SharedProps.Enabled = hItem.Level != 1;
			// DownLevel needs a previous sibling to become the new parent, so the first child
			// cannot move down.
// 先頭以外はOK
			BarMgr.Tools["DownLevel"].SharedProps.Enabled = !bFirst;
			}
		else
			{
			BarMgr.Tools["MoveUp"].SharedProps.Enabled = false;
			BarMgr.Tools["MoveDown"].SharedProps.Enabled = false;
			BarMgr.Tools["UpLevel"].SharedProps.Enabled = hItem.Level != 1;
// 先頭以外はOK
			BarMgr.Tools["DownLevel"].SharedProps.Enabled = !bFirst;
			}
		}
	else
		bAllow = true;
	}
else
	bAllow = true;
// No selection, another view, or a non-standard item disables all four move tools.
if(bAllow)
	{
	BarMgr.Tools["MoveUp"].SharedProps.Enabled = false;
	BarMgr.Tools["MoveDown"].SharedProps.Enabled = false;
	BarMgr.Tools["UpLevel"].SharedProps.Enabled = false;
	BarMgr.Tools["DownLevel"].SharedProps.Enabled = false;
	}
}

private void DisplayWindowTitle(string Filename)
{
object[] args;
AppRes res = null;
StringBuilder st = null;
st = new StringBuilder();
res = new AppRes();
args = new object[4];
string strName;
if(Filename == null)
	strName = res.GetString("Untitled");
else
	strName = Filename;
args[0] = strName;
string strModified;
if(CurFile.Modified)
	strModified = "*";
else
	strModified = string.Empty;
args[1] = strModified;
string strReadOnly;
if(CurFile.ReadOnly)
	strReadOnly = res.GetString("ReadOnly");
else
	strReadOnly = string.Empty;
args[2] = strReadOnly;
args[3] = Application.SafeTopLevelCaptionFormat;
// Filename "plan", modified and writable gives "plan* - " followed by
// Application.SafeTopLevelCaptionFormat as plain text.
st.AppendFormat("{0}{1}{2} - {3}", args);
Text = st.ToString();
}

private void AddToRecentList(string Filename)
{
ListTool recentMenu = null;
int index;
bNoToolClick = true;
recentMenu =(ListTool)BarMgr.Tools["RecentList"];
// Keys are full file names. An existing entry is moved to the top rather than added twice.
index = recentMenu.ListToolItems.IndexOf(Filename);
if(index != -1)
	recentMenu.ListToolItems.RemoveAt(index);
else
	{
	// Only a new name can grow the list, so dropping the last entry keeps it at MaxItemsToDisplay.
	if(recentMenu.ListToolItems.Count >= recentMenu.MaxItemsToDisplay)
		recentMenu.ListToolItems.RemoveAt(recentMenu.ListToolItems.Count - 1);
	}
recentMenu.ListToolItems.Insert(0, Filename, "&0  " + Filename, false);
// Every label is renumbered from 1, replacing the "&0" given above. With "b" added to "a", the
// labels become "&1  b" and "&2  a".
index = 1;
foreach(ListToolItem item in recentMenu.ListToolItems)
	{
	item.Text = string.Format("&{0}  {1}", index, item.Key);
	index = index + 1;
	}
bNoToolClick = false;
}

private void SaveToolbarLayout()
{
string strFolder = null;
string strLayoutFile;
string strExtraFile;
ListTool recentMenu = null;
System.IO.FileStream fs = null;
StreamWriter sw = null;
// The folder is created before either file is written.
strFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
+ @"\TreNotes";
DirectoryInfo di = new DirectoryInfo(strFolder);
if(di.Exists == false)
	di.Create();
strLayoutFile = strFolder + @"\ToolbarLayout.dat";
try
	{
	// A failed layout save is ignored so the recent list is still written.
	BarMgr.SaveAsBinary(strLayoutFile, true);
	}
catch(System.Exception)
	{
	}
// ----------
strExtraFile = strFolder + @"\ToolExtra.dat";
recentMenu = (ListTool )(BarMgr.Tools["RecentList"]);
try
	{
	// Create truncates the old file. One key per line in UTF-16, which LoadToolbarLayout must read
	// with the same encoding.
	fs = new System.IO.FileStream(strExtraFile, System.IO.FileMode.Create,
		System.IO.FileAccess.Write, System.IO.FileShare.None);
	sw = new StreamWriter(fs, new System.Text.UnicodeEncoding());
	foreach(ListToolItem item in recentMenu.ListToolItems)
		{
		sw.WriteLine(item.Key);
		}
	}
catch(System.IO.IOException)
	{
	// 書き込めなかっただけ
	}
finally
	{
	if(sw != null)
	sw.Close();
	}
}

private bool LoadToolbarLayout()
{
bool bLoaded;
string strFolder = null;
string strFile;
System.IO.FileStream fs = null;
string LineS = null;
StreamReader sr = null;
int i;
ListTool recentMenu = null;
strFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
+ @"\TreNotes";
strFile = strFolder + @"\ToolbarLayout.dat";
// True only when a layout was loaded, from the user file or the default file. An IOException
// leaves the current layout and returns false.
bLoaded = false;
// 保存ファイルがある場合
if(System.IO.File.Exists(strFile) == true)
	{
	try
		{
	// レイアウトの読み込み
		BarMgr.LoadFromBinary(strFile);
		// The Format toolbar is hidden after every load, whatever the saved layout says.
		BarMgr.Toolbars["Format"].Visible = false;
		bLoaded = true;
		}
	catch(System.IO.IOException)
		{
		// 読み込めなかっただけ
		}
	catch(System.Exception)
		{
		// Any other failure falls back to DefaultToolbar.dat beside the executable. An exception
		// from this load is not caught.
		strFile = Path.Combine(Application.StartupPath, "DefaultToolbar.dat");
		BarMgr.LoadFromBinary(strFile);
		BarMgr.Toolbars["Format"].Visible = false;
		bLoaded = true;
		}
	}
// ----------
strFile = strFolder + @"\ToolExtra.dat";
recentMenu =(ListTool)BarMgr.Tools["RecentList"];
// Cleared first so loaded entries are not added twice. OpenOrCreate makes a missing file empty,
// giving an empty list.
recentMenu.ListToolItems.Clear();
try
	{
	fs = new System.IO.FileStream(strFile, System.IO.FileMode.OpenOrCreate,
		System.IO.FileAccess.Read, System.IO.FileShare.None);
	sr = new StreamReader(fs, new System.Text.UnicodeEncoding());
	i = 0;
	while(true)
		{
		LineS = sr.ReadLine();
		if(LineS == null)
			break;
		// Labels here are numbered from "&0".
		recentMenu.ListToolItems.Add(LineS, "&" + Convert.ToString(i)+ "  " + LineS, false);
		i = i + 1;
		}
	}
catch(System.IO.IOException)
	{
	// 読み込めなかっただけ
	}
finally
	{
	if(sr != null)
		sr.Close();
	}
return bLoaded;
}

// 機能：ツールメニュー処理
private void OnToolsMenu(string Key)
{
Thread thOptionUpdate = null;
ApplyAttrExForm dlgApplyAttrEx = null;
TemplatesForm dlgTemplates = null;
OptionForm dlgOption = null;
if(string.CompareOrdinal(Key, "Options") == 0)
	{
	SaveNote();
	AppData.Templates.Save(AppData.AppConf.TemplateFilename);
	dlgOption = new OptionForm(AppData);
	if(dlgOption.ShowDialog(this) == DialogResult.OK)
		{
		Cursor.Current = Cursors.WaitCursor;
		AppConf.Save();
		// OptionUpdateWork runs on a background STA thread alongside OnOptionUpdate on this
		// thread. As a background thread it does not keep the process alive on exit.
		thOptionUpdate = new Thread(new ThreadStart(OptionUpdateWork));
		thOptionUpdate.IsBackground = true;
		thOptionUpdate.ApartmentState = ApartmentState.STA;
		thOptionUpdate.Start();
		// The wait cursor is reset when OnOptionUpdate returns, not when the thread ends.
		OnOptionUpdate();
		Cursor.Current = Cursors.Default;
		}
	}
else if(string.CompareOrdinal(Key, "ItemTemplates") == 0)
	{
	dlgTemplates = new TemplatesForm(AppData.Templates, AppData);
	dlgTemplates.ShowDialog(this);
	ItemDlg.UpdateTemplates();
	}
else if(string.CompareOrdinal(Key, "FindItem") == 0)
	{
// 見つけ子はモードレス
	if(FindItemDlg == null)
		{
		// Only one instance; a second request activates it. As an owned form it stays above this
		// window and minimises with it.
		FindItemDlg = new FindForm(AppData);
		FindItemDlg.Closed += FindItemDlgClosed;
		FindItemDlg.FindAns.AfterSelect += FindItemSelect;
		AddOwnedForm(FindItemDlg);
		FindItemDlg.Show();
		}
	else
		FindItemDlg.Activate();
	}
else if(string.CompareOrdinal(Key, "ApplyAttrEx") == 0)
	{
	dlgApplyAttrEx = new ApplyAttrExForm(AppData);
	if(dlgApplyAttrEx.ShowDialog(this) == DialogResult.OK)
		{
		NavBar.RootLocation.ResetLocations(true);
		DisplayView();
		}
	}
else if(string.CompareOrdinal(Key, "TopMost") == 0)
	{
	TopMost = !TopMost;
	}
else if(string.CompareOrdinal(Key, "Transparent") == 0)
	{
	if(AppData.AppConf.AppTransparent)
		{
		Opacity = 1.0;
		AppData.AppConf.AppTransparent = false;
		}
	else
		{
		// Transparency is a percentage: 80 gives Opacity 0.8. The flag flips with the opacity so
		// the next click reverses it.
		Opacity = AppData.AppConf.Transparency / 100.0;
		AppData.AppConf.AppTransparent = true;
		}
	}
else if(string.CompareOrdinal(Key, "FindFiles") == 0)
	{
// 見つけ子はモードレス
	if(FindFilesDlg == null)
		{
		// Pending changes are settled only on first opening; if SaveChanges returns false the
		// dialog is not shown.
		if(SaveChanges() == false)
			return;
		FindFilesDlg = new FindFilesForm(AppData);
		FindFilesDlg.Closed += FindFilesDlgClosed;
		FindFilesDlg.FindAns.ItemDoubleClick += FindFilesItemDoubleClick;
		AddOwnedForm(FindFilesDlg);
		FindFilesDlg.Show();
		}
	else
		FindFilesDlg.Activate();
	}
}

// 機能：並び順切り替え
private void OnOrderMenu(string Key)
{
if(string.CompareOrdinal(Key, "OrderName") == 0)
	SetSortKey(SortType.SortName);
else if(string.CompareOrdinal(Key, "OrderPriority") == 0)
	SetSortKey(SortType.SortPriority);
else if(string.CompareOrdinal(Key, "OrderCategory") == 0)
	SetSortKey(SortType.SortCategory);
else if(string.CompareOrdinal(Key, "OrderPercent") == 0)
	SetSortKey(SortType.SortProgress);
else if(string.CompareOrdinal(Key, "OrderDue") == 0)
	SetSortKey(SortType.SortDueDate);
else if(string.CompareOrdinal(Key, "OrderCreation") == 0)
	SetSortKey(SortType.SortCreatedDate);
else if(string.CompareOrdinal(Key, "OrderManual") == 0)
	SetSortKey(SortType.SortManual);
else if(string.CompareOrdinal(Key, "Ascending") == 0)
	SetSortDir(true);
else if(string.CompareOrdinal(Key, "Descending") == 0)
	SetSortDir(false);
}

// 機能：並び順キー切り替え
private void SetSortKey(int AType)
{
BasicItem gItem = null;
UltraTreeNode hSlct = null;
ViewDisplay vd = null;
ItemMgr hItemMgr = null;
// Focus picks the target: in All view the main tree sorts the selected item's children, and
// otherwise the key becomes the file-wide OtherSort.
if(MainTree.Focused)
	{
	if(CurFile.View == ViewType.DefaultView)
		{
		hSlct = hMainTree.GetSelectedNode();
		gItem = (BasicItem)hSlct.Tag;
		// Manual only stores the key, marks the file changed and returns, leaving the current
		// child order.
		gItem.SortKey = (short)AType;
		CurFile.Modified = true;
// 手動は無ソート
		if(AType == SortType.SortManual)
			return;
// 子の並びを変えて・・・
		gItem.SortChildren(new ItemComparer(gItem.SortKey, gItem.Ascending));
// 親両方を並べ直す
		hItemMgr = new ItemMgr(MainTree);
		// Children are sorted in the item model first, then the tree nodes of the branch are
		// reordered to match.
		hItemMgr.SortBranch(gItem, hSlct);
		}
	else
		{
		CurFile.OtherSort = (short)AType;
		vd = new ViewDisplay (AppData);
		vd.ViewSortItems(MainTree);
		}
	}
else if(AltTree.Focused)
	{
	CurFile.OtherSort = (short)AType;
	LoadAltView();
	}
// Reached even when neither tree has focus and nothing was changed.
CurFile.Modified = true;
}

// Rich-text Edit menu: the plain-text tools, and the formatting tools with the styles of the
// selection checked.
private void BeforeEditMenu()
{
Font f = NoteBox.SelectionFont;
BeforePlainEditMenu();
BarMgr.Tools["Format"].SharedProps.Enabled = true;
BarMgr.Tools["Bold"].SharedProps.Enabled = true;
BarMgr.Tools["Italic"].SharedProps.Enabled = true;
BarMgr.Tools["Underline"].SharedProps.Enabled = true;
BarMgr.Tools["Strikethrough"].SharedProps.Enabled = true;
BarMgr.Tools["Highlight"].SharedProps.Enabled = true;
BarMgr.Tools["Bullet"].SharedProps.Enabled = true;
// A selection of several fonts has no SelectionFont and shows no style.
((StateButtonTool)BarMgr.Tools["Bold"]).InitializeChecked(f != null && f.Bold);
((StateButtonTool)BarMgr.Tools["Italic"]).InitializeChecked(f != null && f.Italic);
((StateButtonTool)BarMgr.Tools["Underline"]).InitializeChecked(f != null && f.Underline);
((StateButtonTool)BarMgr.Tools["Strikethrough"]).InitializeChecked(f != null && f.Strikeout);
}

// Selects the main tree node of an item; false when the item has no node there (hidden or in
// another view).
private bool SelectItem(BasicItem Item)
{
UltraTreeNode n = MainTree.GetNodeByKey(Convert.ToString(Item.GetHashCode()));
if(n == null)
	return false;
hMainTree.SelectNode(n);
return true;
}

// Opens a link by its type.
private unsafe void FollowLink(LinkItem l)
{
UltraTreeNode back;
try
	{
	switch(l.Type)
		{
	case LinkItem.LinkTypes.Item:
		back = hMainTree.GetSelectedNode();
		// Selecting the target clears the back link, so it is set afterwards: BackLink then
		// returns to the item the link was followed from.
		if(SelectItem(l.ItemLink))
			{
			LinkBackNode = back;
			BarMgr.Tools["BackLink"].SharedProps.Enabled = true;
			}
		break;
	case LinkItem.LinkTypes.Phone:
		// The number follows the "ph:" prefix.
		fixed(char* num = l.Link.Substring(3), name = l.Name)
			Module1.tapiRequestMakeCallW(num, null, name, null);
		break;
	default:
		// Files, web pages and mail addresses open in the program the system has for them.
		System.Diagnostics.Process.Start(l.Link);
		break;
		}
	}
catch(Exception ex)
	{
	MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
		MessageBoxButtons.OK, MessageBoxIcon.Warning);
	}
}

private void LinkView_AfterSelect(object sender, SelectEventArgs e)
{
BeforeLinksMenu();
}

// A click on a link opens it.
private void LinkView_MouseClick(object sender, MouseEventArgs e)
{
UltraTreeNode n = LinkView.GetNodeFromPoint(e.X, e.Y);
if(e.Button == MouseButtons.Left && n != null)
	FollowLink((LinkItem)n.Tag);
}

private void LinkView_KeyUp(object sender, KeyEventArgs e)
{
if(LinkView.SelectedNodes.Count == 0)
	return;
if(e.KeyCode == Keys.Enter)
	FollowLink((LinkItem)LinkView.SelectedNodes[0].Tag);
else if(e.KeyCode == Keys.Delete)
	OnLinksMenu("DeleteLink");
}

// The child locations of a location are its item's children.
private void NavBar_InitializeLocations(object sender, InitializeLocationsEventArgs e)
{
UltraNavigationBarLocation loc;
foreach(BasicItem Item in (BasicItem)e.ParentLocation.Tag)
	{
	// Keys are the items' hash codes, as in GetFullUniquePath; "\" separates keys in a path.
	loc = e.ParentLocation.Locations.Add(Item.GetHashCode().ToString(), Item.GetHashCode().ToString());
	loc.DisplayText = Item.Name.Replace("\\", "/");
	loc.Tag = Item;
	loc.Settings.Appearance.Image = AppData.Icons.GetSmallIcon(Convert.ToString(Item.Icon));
	}
}

private void NavBar_SelectedLocationChanged(object sender, SelectedLocationChangedEventArgs e)
{
SelectItem((BasicItem)e.SelectedLocation.Tag);
}

// The path of a location is made of hash codes, which mean nothing to type.
private void NavBar_EnteringEditMode(object sender, EnteringEditModeEventArgs e)
{
e.Cancel = true;
}

private void NoteBox_SelectionChanged(object sender, EventArgs e)
{
UpdateNoteUI();
}

private void NoteBox_KeyUp(object sender, KeyEventArgs e)
{
UpdateNoteUI();
}

// A web or mail address in the note opens as such a link does.
private void NoteBox_LinkClicked(object sender, LinkClickedEventArgs e)
{
LinkItem l = new LinkItem();
l.Link = e.LinkText;
FollowLink(l);
}

// The Format toolbar is shown only while a rich-text note has the focus.
private void NoteBox_Enter(object sender, EventArgs e)
{
BarMgr.Toolbars["Format"].Visible = (CurFile.NoteType != NoteTypes.PlainText);
UpdateNoteUI();
}

private void NoteBox_Leave(object sender, EventArgs e)
{
BarMgr.Toolbars["Format"].Visible = false;
}

// Pressing the left button on the selected text drags it; NoteBox_DragDrop moves or copies it
// when it is dropped in the note.
private void NoteBox_MouseDown(object sender, MouseEventArgs e)
{
int i;
if(e.Button != MouseButtons.Left || NoteBox.SelectionLength == 0)
	return;
i = NoteBox.GetCharIndexFromPosition(e.Location);
if(i < NoteBox.SelectionStart || i >= NoteBox.SelectionStart + NoteBox.SelectionLength)
	return;
mDragStart = NoteBox.SelectionStart;
mDragLen = NoteBox.SelectionLength;
if(CurFile.NoteType == NoteTypes.PlainText)
	NoteBox.DoDragDrop(NoteBox.SelectedText, DragDropEffects.Copy | DragDropEffects.Move);
else
	NoteBox.DoDragDrop(NoteBox.SelectedRtf, DragDropEffects.Copy | DragDropEffects.Move);
mDragStart = -1;
mDragLen = 0;
}

// The history item clicked is selected in the tree.
private void HistoryView_Click(object sender, EventArgs e)
{
if(HistoryView.SelectedNodes.Count > 0)
	SelectItem((BasicItem)HistoryView.SelectedNodes[0].Tag);
}

private void HistoryView_KeyUp(object sender, KeyEventArgs e)
{
if(e.KeyCode == Keys.Enter)
	HistoryView_Click(sender, e);
}

private void HistoryView_MouseDown(object sender, MouseEventArgs e)
{
if(e.Button == MouseButtons.Right)
	((PopupMenuTool)BarMgr.Tools["History"]).ShowPopup(Control.MousePosition);
}

private void AltViewTab_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
{
LoadAltView();
}

// Right button: the AltTree menu; left button on a progress bar: the percentages, as in the main
// tree.
private void AltTree_MouseDown(object sender, MouseEventArgs e)
{
UltraTreeNode n = AltTree.GetNodeFromPoint(e.X, e.Y);
StdItem Item;
int x;
if(n == null)
	return;
if(e.Button == MouseButtons.Right)
	{
	n.Selected = true;
	AltTree.ActiveNode = n;
	((PopupMenuTool)BarMgr.Tools["AltTree"]).ShowPopup(Control.MousePosition);
	return;
	}
Item = n.Tag as StdItem;
if(e.Button != MouseButtons.Left || Item == null || Item.AutoStatus ||
	Item.StatusType != StatusDisplayType.ProgressBar)
	return;
x = n.Level * AltTree.Indent;
if(e.X >= x && e.X <= x + AltTree.LeftImagesSize.Width)
	{
	ActiveTree = AltTree;
	((PopupMenuTool)BarMgr.Tools["Progress"]).ShowPopup(
		AltTree.PointToScreen(new Point(x, n.Bounds.Y + AltTree.LeftImagesSize.Height)));
	}
}

private void AltTree_KeyUp(object sender, KeyEventArgs e)
{
if(e.KeyCode == Keys.Enter)
	AltTree_DoubleClick(sender, e);
}

private void AltTree_SizeChanged(object sender, EventArgs e)
{
ViewDisplay.RecalcMultilineNodes(AltTree, AltTree.Nodes.GetEnumerator());
}

// The item goes to the main tree, whose branch view then shows its children.
private void AltTree_DoubleClick(object sender, EventArgs e)
{
if(AltTree.SelectedNodes.Count > 0 && AltTree.SelectedNodes[0].Tag is StdItem)
	SelectItem((BasicItem)AltTree.SelectedNodes[0].Tag);
}

// As MainTree_AfterCheck: checked is done (100%), unchecked not started.
private void AltTree_AfterCheck(object sender, NodeEventArgs e)
{
StdItem Item = (StdItem)e.TreeNode.Tag;
if(e.TreeNode.CheckedState == CheckState.Checked)
	Item.Progress = 100;
else
	Item.Progress = 0;
UpdateItem(Item, e.TreeNode.Key, UpdateTypes.ProgressUpdate);
}

private void DockMgr_AfterSplitterDrag(object sender, PanesEventArgs e)
{
ViewDisplay.RecalcMultilineNodes(MainTree, MainTree.Nodes.GetEnumerator());
ViewDisplay.RecalcMultilineNodes(AltTree, AltTree.Nodes.GetEnumerator());
}

// Timed save: a modified file that has a name is saved when the time set in the options is up.
private void NoteTrackTimer_Tick(object sender, EventArgs e)
{
if(TimedSave == null)
	return;
TimedSave.Update();
if(TimedSave.TimeReached())
	{
	if(CurFile.Modified && CurFile.FileName != null)
		OnSave();
	TimedSave.Reset();
	}
}

// The footer link of the backup reminder is "Options".
private void BackupAlert_DesktopAlertLinkClicked(object sender, DesktopAlertLinkClickedEventArgs e)
{
OnToolsMenu("Options");
}

// Closing the reminder stops it for the rest of the day.
private void BackupAlert_DesktopAlertClosed(object sender, DesktopAlertClosedEventArgs e)
{
AppData.AppConf.LastBackupClose = DateTime.Today;
}

// Enter opens the item as a double click does; the menu key shows the item menu at the item.
private void MainTree_KeyDown(object sender, KeyEventArgs e)
{
if(e.KeyCode == Keys.Enter)
	MainTree_DoubleClick(sender, e);
}

private void MainTree_KeyUp(object sender, KeyEventArgs e)
{
UltraTreeNode n = hMainTree.GetSelectedNode();
if(e.KeyCode == Keys.Apps && n != null)
	((PopupMenuTool)BarMgr.Tools["ItemContext"]).ShowPopup(
		MainTree.PointToScreen(new Point(n.Bounds.Left, n.Bounds.Bottom)));
}

// Shows where the dragged item would be dropped.
private void MainTree_DragOver(object sender, DragEventArgs e)
{
SelectedNodesCollection Src = e.Data.GetData(typeof(SelectedNodesCollection)) as SelectedNodesCollection;
Point pt = MainTree.PointToClient(new Point(e.X, e.Y));
UltraTreeNode n = MainTree.GetNodeFromPoint(pt.X, pt.Y);
// An item (never the root) goes anywhere but on or under itself.
if(Src == null || n == null || IsChildNode(Src[0], n))
	TreeFilter.ClearDropHighlight();
else
	TreeFilter.SetDropHighlightNode(n, pt);
if(TreeFilter.DropHighlightNode == null)
	e.Effect = DragDropEffects.None;
else
	e.Effect = DragDropEffects.Move;
}

// Moves the dropped item, its data and its node, as the Move tools do.
private void MainTree_DragDrop(object sender, DragEventArgs e)
{
UltraTreeNode node = hMainTree.GetSelectedNode();
UltraTreeNode target = TreeFilter.DropHighlightNode;
NodeDropLinePositions pos = TreeFilter.DropLinePosition;
UltraTreeNode parent;
UltraTreeNode oldParent;
BasicItem item;
BasicItem data;
ItemMgr mgr = new ItemMgr(MainTree);
ViewDisplay vd = new ViewDisplay(AppData);
TreeFilter.ClearDropHighlight();
if(target == null)
	return;
// On a node: its last child. Below an open node or the root: its first child. Otherwise above
// or below the node, among its siblings.
if(pos == NodeDropLinePositions.OnNode ||
	(pos == NodeDropLinePositions.BelowNode && (target.Parent == null || (target.Expanded && target.HasNodes))))
	parent = target;
else
	parent = target.Parent;
item = (BasicItem)node.Tag;
data = (BasicItem)parent.Tag;
oldParent = node.Parent;
item.Parent.Remove(item);
if(parent != target)
	data.Insert(data.IndexOf((BasicItem)target.Tag) + ((pos == NodeDropLinePositions.BelowNode) ? 1 : 0), item);
else if(pos == NodeDropLinePositions.OnNode)
	data.Add(item);
else
	data.Insert(0, item);
if(data.SortKey != SortType.SortManual)
	data.SortChildren(new ItemComparer(data.SortKey, data.Ascending));
// The node goes under its new parent node; UpdateItem puts it in its item's place there.
node.Reposition(parent.Nodes);
parent.Expanded = true;
mgr.UpdateItem(vd, ((BasicItem)oldParent.Tag).Parent, oldParent, ItemMgr.SelectionModes.NoSelectionUpdate);
mgr.UpdateItem(vd, data, node, ItemMgr.SelectionModes.UpdateSelection);
CurFile.Modified = true;
UpdateItemUI();
}

private void MainTree_DragLeave(object sender, EventArgs e)
{
TreeFilter.ClearDropHighlight();
}

// Escape ends the drag without a drop.
private void MainTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
{
if(e.EscapePressed)
	{
	e.Action = DragAction.Cancel;
	TreeFilter.ClearDropHighlight();
	}
}

// A .tnx file dropped on the window is opened.
private void MainForm_DragOver(object sender, DragEventArgs e)
{
string[] Files = e.Data.GetData(DataFormats.FileDrop) as string[];
if(Files != null && string.Compare(Path.GetExtension(Files[0]), ".tnx", true) == 0)
	e.Effect = DragDropEffects.Copy;
else
	e.Effect = DragDropEffects.None;
}

private void MainForm_DragDrop(object sender, DragEventArgs e)
{
string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
if(SaveChanges())
	LoadFile(Files[0]);
}
}
}
