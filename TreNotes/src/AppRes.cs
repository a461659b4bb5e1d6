/*
 * Looks up message strings by name from the TreNotes.MsgStrings resources embedded in the
 * executing assembly, through one ResourceManager created at construction.
 */
using System;
using System.Resources;
using System.Reflection;

class AppRes : IDisposable
{
    ResourceManager ResMgr;

    public AppRes()
    {
        ResMgr = new ResourceManager("TreNotes.MsgStrings", Assembly.GetExecutingAssembly());
    }

    private void CleanUp()
    {
    }

    public string GetString(string Name)
    {
        // Returns null when no resource has that name.
        return ResMgr.GetString(Name);
    }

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
}
