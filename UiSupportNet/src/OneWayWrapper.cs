using System;

namespace UiSupportNet
{
    /// <summary>
    /// Static wrapper around UiSupport.dll. Every import marshals strings as ANSI, so characters
    /// outside the system code page may not reach the library unchanged. Calls that return a UInt32
    /// status are imported privately under an Internal name and exposed through public methods that
    /// return bool.
    /// </summary>
    public class OneWayWrapper
    {
        /// <summary>
        /// The installation specific functions return 0 or 1 depending on status. Status 0 can be
        /// evaluated in exact compare.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 AppStatus(string appPassword);
        /// <summary>
        /// Returns the raw Int32 code unchanged, unlike the UInt32 calls below, which are reduced
        /// to bool.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 AppRegister(string appPassword, string serialPassword, string serialNumber);
        /// <summary>
        /// EntryPoint keeps the native export name, which frees the public name AppRemove for the
        /// bool wrapper below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", EntryPoint = "AppRemove", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        static extern UInt32 AppRemoveInternal(string appPassword);
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", EntryPoint = "AppSetupTrial", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        static extern UInt32 AppSetupTrialInternal(string appPassword, Int32 nDays);
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", EntryPoint = "DelEncrypted", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        static extern UInt32 DelEncryptedInternal(string appPassword, string strName);
        /// <summary>
        /// Returns the internal version number of this DLL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern string DLLVersion();
        /// <summary>
        /// Gets an encrypted variable.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern string GetEncrypted(string appPassword, string strName);
        /// <summary>
        /// Gets the variable number of times the app has ran.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 GetTimesRun(string appPassword);
        /// <summary>
        /// Increments the number of times the program has run.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 IncTimesRun(string appPassword);
        /// <summary>
        /// Same pattern as the other Internal imports: the native UInt32 status is reduced to bool
        /// by the public wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", EntryPoint = "SetEncrypted", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        static extern UInt32 SetEncryptedInternal(string appPassword, string strName, string strToEncrypt);
        /// <summary>
        /// Sets the variable number of times the program has run.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        public static extern Int32 SetTimesRun(string appPassword, Int32 numWrite);
        /// <summary>
        /// Returns info about a serial number.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("UiSupport.dll", EntryPoint = "GetSerialInfo", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = false)]
        static extern UInt32 GetSerialInfoInternal(string serialNumber, string serialPassword, ref Int32 regOptions, ref Int32 serialExpire, ref Int32 serialExpireDay, ref Int32 serialExpireMonth, ref Int32 serialExpireYear, ref Int32 regExpire, ref Int32 regExpireDay, ref Int32 regExpireMonth, ref Int32 regExpireYear);
        /// <summary>
        /// True only when bit 0 of the native result is set.
        /// </summary>
        public static bool AppRemove(string appPassword)
        {
            UInt32 retCode = AppRemoveInternal(appPassword);
            return GetLastBit(retCode);
        }
        /// <summary>
        /// Sets up a trial ending in nDays.
        /// </summary>
        public static bool AppSetupTrial(string appPassword, Int32 nDays)
        {
            // nDays is passed through as given, with no range check here.
            UInt32 retCode = AppSetupTrialInternal(appPassword, nDays);
            return GetLastBit(retCode);
        }
        /// <summary>
        /// Deletes an encrypted variable.
        /// </summary>
        /// <returns>Returns the result of this operation.</returns>
        public static bool DelEncrypted(string appPassword, string strName)
        {
            UInt32 retCode = DelEncryptedInternal(appPassword, strName);
            return GetLastBit(retCode);
        }
        /// <summary>
        /// Sets an encrypted variable.
        /// </summary>
        public static bool SetEncrypted(string appPassword, string strName, string strToEncrypt)
        {
            UInt32 retCode = SetEncryptedInternal(appPassword, strName, strToEncrypt);
            return GetLastBit(retCode);
        }

        /// <summary>
        /// Gets serial information.
        /// </summary>
        public static bool GetSerialInfo(string serialNumber, string serialPassword, ref Int32 regOptions, ref Int32 serialExpire, ref Int32 serialExpireDay, ref Int32 serialExpireMonth, ref Int32 serialExpireYear, ref Int32 regExpire, ref Int32 regExpireDay, ref Int32 regExpireMonth, ref Int32 regExpireYear)
        {
            // The serial and registration details come back through the ref arguments. The
            // returned bool reflects only bit 0 of the status, so callers should check it before
            // relying on those values.
            UInt32 retCode = GetSerialInfoInternal(serialNumber, serialPassword, ref regOptions, ref serialExpire, ref serialExpireDay, ref serialExpireMonth, ref serialExpireYear, ref regExpire, ref regExpireDay, ref regExpireMonth, ref regExpireYear);
            return GetLastBit(retCode);
        }

        /// <summary>
        /// Reduces a native status word to success or failure by testing bit 0 alone, so every
        /// other bit is ignored. For example, 0x00000003 and 0x00000001 both give true, while
        /// 0x00000002 and 0 both give false.
        /// </summary>
        static bool GetLastBit(UInt32 valueToMask)
        {
            // The mask is unsigned to match the UInt32 results from the native calls.
            return ((UInt32)0x00000001 == (valueToMask & (UInt32)0x00000001));
        }
    }
}
