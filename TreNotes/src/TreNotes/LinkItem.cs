/*
 * Holds a named link whose kind is inferred from its text whenever Link is set, or forced to Item
 * when ItemLink is set. For versions below 600, Restore reads one string and derives the name from
 * it. From version 600 on, it reads a name and then a link. Store always writes the two-string
 * form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TreNotes
{
	internal class LinkItem
	{
		public enum LinkTypes
		{
			None = 0,
			File = 1,
			Email = 2,
			URL = 3,
			Phone = 4,
			Item = 5
		}

		public static int MaxNameLength = BasicItem.MaxNameLen;
		private string mName;
		private string mLink;
		private BasicItem mItemLink;
		private LinkTypes mType;

		public LinkTypes Type
		{
			set
			{
				mType = value;
			}
			get
			{
				return mType;
			}
		}

		public String Name
		{
			set
			{
				mName = value;
			}
			get
			{
				return mName;
			}
		}

		public String Link
		{
			set
			{
				bool bIsURI;
				bool bIsMail;

				// Checks run in order: "ph:" without "://" is Phone, then "://" is URL, "mailto:"
				// anywhere is Email, and a leading "!" is Item. Anything else, including an empty
				// string, is File.
				mLink = value;
				if (mLink == null)
				{
					mType = LinkTypes.None;
				}
				else
				{
					bIsURI = (mLink.IndexOf("://") != -1);
					bIsMail = (mLink.IndexOf("mailto:") != -1);
					if (!bIsURI && mLink.IndexOf("ph:") != -1)
					{
						mType = LinkTypes.Phone;
					}
					else if (bIsURI)
					{
						mType = LinkTypes.URL;
					}
					else if (bIsMail == true)
					{
						mType = LinkTypes.Email;
					}
					else if (String.Compare(mLink, 0, "!", 0, 1, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						mType = LinkTypes.Item;
					}
					else
					{
						mType = LinkTypes.File;
                    }

				}
			}
			get
			{
				return mLink;
			}
		}

		public BasicItem ItemLink
		{
			set
			{
				mItemLink = value;
				// Clears the text link, so Type stays Item until Link is set again.
				mLink = String.Empty;
				mType = LinkTypes.Item;
			}
			get
			{
				return mItemLink;
			}
		}

		public LinkItem()
		{
		}

		/// <summary>
		/// A shallow copy: the clone shares the same linked BasicItem.
		/// </summary>
		public LinkItem Clone()
		{
			LinkItem Result = null;

			Result = new LinkItem();
			Result.mName = mName;
			Result.mLink = mLink;
			Result.mItemLink = mItemLink;
			Result.mType = mType;

			return Result;
		}

		public bool Restore(BinaryReader Reader, int iVersion)
		{
			if (iVersion < 600)
			{
				Link = BinaryHelper.RestoreString(Reader);
				switch (mType)
				{
					case LinkTypes.Phone:
						// Drops the first three characters, so "ph:5551234" yields "5551234".
						mName = mLink.Substring(3);
						break;
					case LinkTypes.Item:
						break;
					default:
						mName = mLink;
						break;
				}
            }
			else
			{
				mName = BinaryHelper.RestoreString(Reader);
				Link = BinaryHelper.RestoreString(Reader);
			}

            return true;
		}

		public bool Store(BinaryWriter Writer, int iVersion)
		{
			BinaryHelper.StoreString(Writer, mName);
			// The linked BasicItem is not written; only the name and link text persist.
			BinaryHelper.StoreString(Writer, mLink);

			return true;
		}
	}
}
