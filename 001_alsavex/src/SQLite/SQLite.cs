using System;

namespace SQLite
{
    /// <summary>
    /// Values are combined with bitwise OR; ReadOnly, ReadWrite and Create should be picked so they
    /// do not contradict.
    /// </summary>
    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 0x00000001,
        ReadWrite = 0x00000002,
        Create = 0x00000004,
        NoMutex = 0x00008000,
        FullMutex = 0x00010000,
        SharedCache = 0x00020000,
        PrivateCache = 0x00040000,
        ProtectionComplete = 0x00100000,
        ProtectionCompleteUnlessOpen = 0x00200000,
        /// <summary>
        /// Equals ProtectionComplete | ProtectionCompleteUnlessOpen, so the protection levels are
        /// not independent bits and should be compared as a whole.
        /// </summary>
        ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        ProtectionNone = 0x00400000
    }

    [Flags]
    public enum CreateFlags
    {
        None = 0,
        ImplicitPK = 0x1,    // create a primary key for field called 'Id'
        ImplicitIndex = 0x2,    // create an index for fields ending in 'Id'
        AllImplicit = 0x3,    // do both above

        /// <summary>
        /// Combine with ImplicitPK or an explicit key, since it applies only to an integer primary
        /// key.
        /// </summary>
        AutoIncPK = 0x4 // force autoincrement pk if integer column type and pk
    }

    public enum NotifyTableChangedAction
    {
        Insert,
        Update,
        Delete
    }
}
