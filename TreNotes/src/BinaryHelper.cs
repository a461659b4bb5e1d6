/*
 * Serializes strings and eight-field Int16 dates to and from binary streams, and picks black or
 * white text for a given background colour. StoreString pairs with RestoreString, and
 * WriteSystemTime or WriteZeroSystemTime pairs with ReadSystemTime, so each writer's field order
 * must match its reader.
 */
using System;
using System.IO;
using System.Drawing;

public class BinaryHelper
{
	/// <summary>
	/// Writes an Int32 character count and then the characters in the writer's encoding. Null and
	/// empty strings both write a count of 0.
	/// </summary>
	public static void StoreString(BinaryWriter Writer, string Str)
	{
		int StrLength = 0;
		if (Str == null)
		{
			Writer.Write(StrLength);
		}
		else
		{
			StrLength = Str.Length;
			Writer.Write(StrLength);
			Writer.Write(Str.ToCharArray());
		}
	}

	/// <summary>
	/// A count of 0 or less yields null, so an empty string saved by StoreString comes back as
	/// null.
	/// </summary>
	public static string RestoreString(BinaryReader Reader)
	{
		string Result = null;
		int StrLength;
		char[] StrArr = null;

		StrLength = Reader.ReadInt32();
		Result = null;
		if (StrLength > 0)
		{
			StrArr = Reader.ReadChars(StrLength);
			Result = new string(StrArr);
		}
		return Result;
	}

    public static DateTime ReadSystemTime(BinaryReader Reader)
    {
        DateTime Result;
        try
        {
            short wYear = Reader.ReadInt16();
            short iMonth = Reader.ReadInt16();
            // The day of week is read only to advance the stream; the date is built without it.
            short wDayOfWeek = Reader.ReadInt16();
            short iDay = Reader.ReadInt16();
            short iHour = Reader.ReadInt16();
            short iMinute = Reader.ReadInt16();
            short iSecond = Reader.ReadInt16();
            short iMilli = Reader.ReadInt16();

            if (iMonth == 0)
            {
                Result = DateTime.MinValue;   // No date specified
            }
            else
            {
                Result = new DateTime(wYear, iMonth, iDay, iHour, iMinute, iSecond, iMilli);
            }
        }
        catch (System.ArgumentOutOfRangeException)
        {
            // Impossible values, such as month 13 or day 31 in April, make the constructor throw
            // and also yield DateTime.MinValue.
            Result = DateTime.MinValue;
        }
        return Result;
    }
    public static void WriteSystemTime(BinaryWriter Writer, DateTime ADate)
    {
        Writer.Write(Convert.ToInt16(ADate.Year));
        Writer.Write(Convert.ToInt16(ADate.Month));
        Writer.Write(Convert.ToInt16(ADate.DayOfWeek));
        Writer.Write(Convert.ToInt16(ADate.Day));
        Writer.Write(Convert.ToInt16(ADate.Hour));
        Writer.Write(Convert.ToInt16(ADate.Minute));
        Writer.Write(Convert.ToInt16(ADate.Second));
        Writer.Write(Convert.ToInt16(ADate.Millisecond));
    }

    /// <summary>
    /// Four Int32 zeros fill the same 16 bytes as the eight Int16 fields, so ReadSystemTime sees
    /// month 0 and returns DateTime.MinValue.
    /// </summary>
    public static void WriteZeroSystemTime(BinaryWriter Writer)
    {

        Writer.Write(0);
        Writer.Write(0);
        Writer.Write(0);
        Writer.Write(0);
    }

}

public class ColourHelper
{
	public static Color ContrastColour(Color crSrc)
	{
		const int THRESHOLD = 110;
		const double RED_CONST = 0.299;
		const double GREEN_CONST = 0.587;
		const double BLUE_CONST = 0.114;

		int iValue;
		Color Result;

		// Weighted luminance rounded to an integer from 0 to 255.
		iValue = Convert.ToInt32((crSrc.R * RED_CONST) + (crSrc.G * GREEN_CONST) + (crSrc.B * BLUE_CONST));

		// Luminance above 145 gets black: yellow (255,255,0) gives 226, and 255-226=29 is under
		// 110.
		if (((255 - iValue) < THRESHOLD))
		{
            Result = Color.Black;
		}
		else
		{
            Result = Color.White;
		}

		return Result;
	}
}
