/*
 * Converts note content between rich-text stream formats and plain or RTF text through one hidden
 * RichTextBox that is created once and shared by every method. Each call first loads or sets
 * content in that control, replacing what an earlier call left there. It then reads the Text or
 * Rtf property, or saves the content to a new MemoryStream. Dispose releases the control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

class RtfConverter : IDisposable
{
#region Vars

    private RichTextBox Ctrl;

#endregion

#region Constructor

    public RtfConverter()
    {
        Ctrl = new RichTextBox();
        // Text assigned through TextToRtfStream takes this font, so it is carried into the RTF
        // that method saves.
        Ctrl.Font = new Font("Tahoma", 10);
        TextToRtfStream("Test");
    }

#endregion

#region Clean up and finalizer

    private void CleanUp()
    {
        if (Ctrl != null) Ctrl.Dispose();
    }

#endregion

#region Converter functions

    public string StreamToText(MemoryStream MemSt, RichTextBoxStreamType NoteType)
    {
        Ctrl.LoadFile(MemSt, NoteType);
        return Ctrl.Text;
    }

    public string StreamToRtfText(MemoryStream MemSt, RichTextBoxStreamType NoteType)
    {
        Ctrl.LoadFile(MemSt, NoteType);
        return Ctrl.Rtf;
    }

    public MemoryStream ConvertStream(MemoryStream MemSt, RichTextBoxStreamType SrcType, RichTextBoxStreamType DestType)
    {
        MemoryStream TempMS = null;
        Ctrl.LoadFile(MemSt, SrcType);
        TempMS = new MemoryStream();
        // Saves whatever LoadFile just read, in the DestType format, which is what turns SrcType
        // content into DestType.
        Ctrl.SaveFile(TempMS, DestType);
        TempMS.Close();
        return TempMS;
    }

    public MemoryStream TextToRtfStream(string Str)
    {
        MemoryStream MemSt = null;
        Ctrl.Text = Str;
        MemSt = new MemoryStream();
        Ctrl.SaveFile(MemSt, RichTextBoxStreamType.RichText);
        MemSt.Close();
        return MemSt;
    }
#endregion

#region Finalization

    protected virtual void Dispose(bool bAll)
    {
        if (bAll)
        {
            CleanUp();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

#endregion

}
