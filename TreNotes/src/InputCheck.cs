/*
 * Tests whether text converts to a double or a 32-bit integer by attempting the conversion and
 * treating overflow, format or argument exceptions as invalid input, while any other exception
 * propagates.
 */
using System;

class InputCheck
{
    public InputCheck()
    { 
    
    }

    public static bool IsNumberValid(string StrNum)
    {
        bool valid = true;
        try
        {
            Convert.ToDouble(StrNum);
        }
        catch (OverflowException)
        {
            valid = false;
        }
        catch (FormatException)
        {
            valid = false;
        }
        catch (ArgumentException)
        {
            valid = false;
        }
        
        return valid;
    }

    public static bool IsInt32Valid(string StrNum)
    {
        bool valid = true;
        try
        {
            // A fractional string such as "3.5" fails here with FormatException, though
            // IsNumberValid accepts it.
            Convert.ToInt32(StrNum);
        }
        catch (OverflowException)
        {
            valid = false;
        }
        catch (FormatException)
        {
            valid = false;
        }
        catch (ArgumentException)
        {
            valid = false;
        }

        return valid;
    }

}
