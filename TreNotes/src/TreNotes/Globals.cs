namespace TreNotes
{
   // Disable unreferenced enum member warning
#pragma warning disable 169
   internal enum FeatureModes
   {
      Full = 0,
      DesktopOnly = 1,
      StandardOnly = 2,
      AnTreNotesOnly = 3
   }

   public enum FileChangeActions
   {
      Overwrite,
      SaveAs,
      Reload,
      Cancel
   }

   /// <summary>
   /// stores the stats for a given branch.
   /// Note that this is a CLASSIFICATION for the stats, not a hard
   /// count of Done + InProgress + NotStarted
   /// </summary>
   struct BranchStats
   {
      public int CountNotStarted;
      public int CountInProgress;
      public int CountDone;
   }

   internal enum ItemType
   {
      ItemFolder,
      Standard,
      ViewFolder
   }

   internal enum ListStyles
   {
      Classic,
      Windows7,
      Compact
   }


   internal enum ViewType
   {
      DefaultView,
      CategoryView,
      DueDateView,
      PriorityView,
      ProgressView
   }

   /// <summary>
   /// Note type enum
   /// </summary>
   internal enum NoteTypes
   {
      PlainText,
      RichInk,
      RichTextFormat
   }
   // Re-enable unreferenced enum warning
#pragma warning restore 169

   internal enum StatusDisplayType
   {
     None,
     CheckBox,
     ProgressBar
   }

   internal static class Globals
   {
      public const int MaxPriority = 20;
      public const int TimeTypeCount = 5;
   }

   /// <summary>
   /// Encoding names for the XML export, indexed by Configs.XmlEncoding; 0 is the default, UTF-8.
   /// </summary>
   internal static class XmlEncoding
   {
      public static readonly string[] Types = { "utf-8", "utf-16", "iso-8859-1", "shift_jis", "euc-jp" };
   }
}
