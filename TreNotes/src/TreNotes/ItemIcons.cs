/*
 * Serves item icons as bitmaps from a resource assembly loaded at construction, scaling each one
 * to the size the list style asks for and optionally drawing an overlay icon on top. Construction
 * sets the shared icon count. LoadIconGroups then reads the group file into a flat display order
 * sized by that count, and PreloadFavIcons builds the picker list from that order with the user's
 * favourites moved to the front, so these three must run in that order. Each getter returns a new
 * Bitmap that the caller owns and should dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using Evlavik.Windows.IconControls;
using System.Runtime.InteropServices;

namespace TreNotes
{
    // Reads the icons from the resource, sort them using the file order
    // Then caches the icons correctly as a bitmap
    // The images have been made at all dpi also
    sealed class ItemIcons
    {
        private ResourceManager ResMgr;
        /// <summary>
        /// Static, so GetCount reports the value set by the most recently constructed instance and
        /// returns 0 before any instance exists.
        /// </summary>
        private static int iNumIcons = 0;
        /// <summary>
        /// Filled by LoadIconGroups and null until it succeeds; GetIconOrders and PreloadFavIcons
        /// both read it.
        /// </summary>
        private short[] IconOrder;

        // Preloaded fav icons
        private List<FavIconItem> FavIcons;

        // Measures
        public static int IconSize = 24;
        public static int SmallIconSize = 16;

        /// <summary>
        /// Only GetSmallIconEx reads this; the other getters use fixed sizes.
        /// </summary>
        private ListStyles mListStyle;

        public ItemIcons()
        {
            Assembly IconAssembly = null;

            // Load from .Net resource file
            IconAssembly = Assembly.LoadFrom(Application.StartupPath + "\\TreNotesIcon.dll" );

            ResMgr = new ResourceManager("TreNotesIcon.Icons", IconAssembly);
            // The assembly stores its icon count as a string resource; it later sizes IconOrder,
            // so it must be at least the number of ids in the group file.
            iNumIcons = Convert.ToInt32(ResMgr.GetString("Count"));
       
        }

        public void SetListStyle(ListStyles style)
        {
            mListStyle = style;
        }

        public Bitmap GetIcon(string Name)
        {
            Icon ReqIcon = null;

            // There is no fallback here: an unknown name makes the cast yield null, and ToBitmap
            // then throws.
            ReqIcon = ResMgr.GetObject(Name) as Icon;

            return ReqIcon.ToBitmap();
        }

        public Bitmap GetSmallIcon(string Name, bool bOverlay)
        {
            Graphics TheGr = null;
            Bitmap rIcon = null;
            Bitmap SmallIcon = null;
            TheGr = null;

            rIcon = GetSmallIcon(Name);

            // The overlay resource is drawn at 0,0 onto the returned bitmap itself; the temporary
            // overlay bitmap and Graphics are disposed, but the result is not.
            if (bOverlay)
            {
                SmallIcon = GetSmallIcon("800");

                TheGr = Graphics.FromImage(rIcon);
                TheGr.DrawImage( SmallIcon, 0, 0);
                if (TheGr != null) TheGr.Dispose();
                SmallIcon.Dispose();
            }
            return rIcon;
        }

        public Bitmap GetSmallIcon(string Name)
        {
            Icon ReqIcon = null;
            Icon SmallIcon = null;

            ReqIcon = ResMgr.GetObject(Name) as Icon;
            if (ReqIcon == null)
            {
                // Get the default Icon
                ReqIcon = ResMgr.GetObject("826") as Icon;
            }
            Size iSize = new Size(IconSize, IconSize);
            // Icon(Icon, Size) picks the image inside the icon nearest to the requested size. This
            // overload always requests IconSize (24).
            SmallIcon = new Icon(ReqIcon, iSize);

            Bitmap rIcon = SmallIcon.ToBitmap();
            // ToBitmap makes a separate bitmap, so the sized icon can be disposed before
            // returning.
            SmallIcon.Dispose();

            return rIcon;
        }

        // get icons smaller for list items in the treeview/listview
        public Bitmap GetSmallIconEx(string Name, bool bOverlay)
        {
            Graphics TheGr = null;
            Bitmap rIcon = null;
            Bitmap SmallIcon = null;
            TheGr = null;

            rIcon = GetSmallIconEx(Name);

            if (bOverlay)
            {
                SmallIcon = GetSmallIconEx("800");

                TheGr = Graphics.FromImage(rIcon);
                TheGr.DrawImage(SmallIcon, 0, 0);
                if (TheGr != null) TheGr.Dispose();
                SmallIcon.Dispose();
            }
            return rIcon;
        }

        public Bitmap GetSmallIconEx(string Name)
        {
            Icon ReqIcon = null;
            Icon SmallIcon = null;

            ReqIcon = ResMgr.GetObject(Name) as Icon;
            if (ReqIcon == null)
            {
                // Get the default Icon
                ReqIcon = ResMgr.GetObject("826") as Icon;
            }
            Size iSize;

            SmallIcon = null;

            // Compact gives SmallIconSize (16); every other style, including the enum's default
            // value when SetListStyle was never called, gives IconSize (24).
            switch (mListStyle)
            {
                case ListStyles.Compact:
                    iSize = new Size(SmallIconSize, SmallIconSize);
                    SmallIcon = new Icon(ReqIcon, iSize);
                    break;
                default:
                    iSize = new Size(IconSize, IconSize);
                    SmallIcon = new Icon(ReqIcon, iSize);
                    break;
            }
            Bitmap rIcon = SmallIcon.ToBitmap();
            SmallIcon.Dispose();

            return rIcon;
        }

        public Bitmap GetAppIcon()
        {
            return GetSmallIcon("1");
        }

        public Bitmap GetProgressIcon(bool bAuto)
        {
            string ResName;

            if (bAuto) ResName = "9";
            else ResName = "8";

            return GetSmallIcon( ResName);
        }

        public Bitmap GetPriorityFolderIcon()
        {
            return GetSmallIcon( "5");
        }

        public Bitmap GetCategoryFolderIcon()
        {
            return GetSmallIcon("6");
        }

        public Bitmap GetDueDateFolderIcon()
        {

            return GetSmallIcon( "7");
        }

        public Bitmap GetWebIcon()
        {
            return GetSmallIcon("817");
        }

        public Bitmap GetFileIcon()
        {
            return GetSmallIcon("811");
        }

        public Bitmap GetMobileIcon()
        {
            return GetSmallIcon("928"); 
        }

        public Bitmap GetEmailIcon()
        {
            return GetSmallIcon("886");
        }

        public Bitmap GetAutoCheckBox(short wProgress)
        {
            Bitmap rIcon = null;

            // Visual styles and classic mode use separate checkbox resources. Progress 0 gives the
            // empty box and exactly 100 the ticked box; any other value, including a negative one
            // or one above 100, gives the partial box, so 50 shows as partial.
            if (Application.RenderWithVisualStyles)
            {

                // Choose icon depending on state
                if (wProgress == 0)
                    rIcon = GetSmallIconEx("10"); // Normal checkbox
                else if (wProgress == 100)
                    rIcon = GetSmallIconEx("12"); // TickedCheckbox
                else
                    rIcon = GetSmallIconEx("11"); // IncomplteCheckbox

            }
            else
            {
                
                // Choose icon depending on state
                if (wProgress == 0)
                    rIcon = GetSmallIconEx("2"); // Normal checkbox
                else if (wProgress == 100)
                    rIcon = GetSmallIconEx("4"); // TickedCheckbox
                else
                    rIcon = GetSmallIconEx("3"); // IncomplteCheckbox

            }

            return rIcon;
        }

        public static int GetCount()
        {
            return iNumIcons;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool LoadIconGroups()
        {
            BinaryReader Reader = null;
            int iNumGroups, iGrpIndex, iCount;
            System.IO.FileStream TheFile = null;

            try
            {


                // Only FileNotFoundException is handled here; other read errors, such as an
                // EndOfStreamException from a short file, reach the caller.
                TheFile = new FileStream(Application.StartupPath + "\\TreNotesIcon.grp", FileMode.Open, FileAccess.Read);
                Reader = new BinaryReader(TheFile);
                try
                {
                    // Sized from GetCount, so the ids across all groups must not outnumber the
                    // icons in the resource; any slot not filled stays 0.
                    IconOrder = new short[GetCount()];

                    iCount = 0;

                    // The layout is an int32 version, an int32 group count, then for each group an
                    // int32 id, an int32 member count and that many int16 icon ids. The ids are
                    // flattened into IconOrder in file order, so group boundaries are not kept.
                    int iVersion = Reader.ReadInt32();
                    iNumGroups = Reader.ReadInt32();

                    for (iGrpIndex = 0; iGrpIndex < iNumGroups; iGrpIndex++)
                    {
                        int iGroupId = Reader.ReadInt32();
                        int iNumInGroup = Reader.ReadInt32();

                        for (int i = 0; i < iNumInGroup; i++)
                        {
                            IconOrder[iCount] = Reader.ReadInt16();
                            iCount++;

                        }
                    }
                }
                finally
                {
                    // Closing the reader also closes the underlying FileStream.
                    Reader.Close();
                }

            }
            catch (FileNotFoundException ex)
            {
                // Just tell the user the file is missing
                MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public short[] GetIconOrders()
        {
            return IconOrder;
        }

        public void PreloadFavIcons(Configs AppConf)
        {
            int ciFav = 0;

            // The capacity is the total icon count, because the favourites plus the icons that are
            // not skipped normally add up to IconOrder.Length.
            FavIcons = new List<FavIconItem>(IconOrder.Length);

            // Load into FavIcons the user favourites from the config file
            if (AppConf.FavouriteIcons.Count > 0)
            {
                // Favourites go first, in the order they appear in the configuration.
                foreach (object iFav in AppConf.FavouriteIcons)
                {
                    FavIcons.Add(new FavIconItem(
                        GetSmallIcon(Convert.ToString(iFav)),
                        Convert.ToInt16(iFav)));
                }
            }
            // Now preload the rest
            for (int iOrder = 0; iOrder < IconOrder.Length; iOrder++)
            {
                // positioned at the next favourite?
                // if so advance ciFav by 1
                if ((ciFav < AppConf.FavouriteIcons.Count) &&
                    ((Convert.ToInt16(AppConf.FavouriteIcons[ciFav]) == IconOrder[iOrder])))
                {
                    ciFav++;
                    continue;
                }

                FavIcons.Add(new FavIconItem(
                    GetSmallIcon(Convert.ToString( IconOrder[iOrder])),
                    IconOrder[iOrder]));
            }
        }

        public List<FavIconItem> GetFavIcons()
        {
            // Returns the live list, not a copy.
            return FavIcons;
        }
    }
}
