/*
 * Defines event-argument classes that carry progress data for indexing and copying.
 * ItemIndexedEventArgs reports each indexed item and IndexCompleteEventArgs the final folder and
 * file counts. ItemCopiedEventArgs reports each copied item with its index and total,
 * CopyCompleteEventArgs carries a cancel flag, and CopyErrorEventArgs carries the failing paths
 * and exception. Each class stores its constructor arguments in private fields exposed only
 * through getters, so the values cannot change after construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;

namespace ZenleVo
{
    public class ItemIndexedEventArgs : EventArgs
    {
        private string _Source;
        private Int64 _Size;
        private Int32 _CurrentCount;
        private Boolean _IsFolder;

        /// <summary>
        /// CurrentCount is stored as given, and nothing here checks it against any total.
        /// </summary>
        public ItemIndexedEventArgs(string Source, Int64 Size, Int32 CurrentCount, Boolean IsFolder)
        {
            _Source = Source;
            _Size = Size;
            _CurrentCount = CurrentCount;
            _IsFolder = IsFolder;
        }

        public string Source
        {
            get { return _Source; }
        }

        /// <summary>
        /// Size is 64-bit, so values above Int32.MaxValue (2,147,483,647) fit without overflow.
        /// </summary>
        public Int64 Size
        {
            get { return _Size; }
        }

        public Int32 CurrentCount
        {
            get { return _CurrentCount; }
        }

        public Boolean IsFolder
        {
            get { return _IsFolder; }
        }
    }

    public class IndexCompleteEventArgs : EventArgs
    {
        private Int32 _FolderCount;
        private Int32 _FileCount;

        /// <summary>
        /// Both counts are Int32 and adjacent, so swapping FolderCount and FileCount at a call site
        /// still compiles.
        /// </summary>
        public IndexCompleteEventArgs(Int32 FolderCount, Int32 FileCount)
        {
            _FolderCount = FolderCount;
            _FileCount = FileCount;
        }

        public Int32 FolderCount
        {
            get { return _FolderCount; }
        }

        public Int32 FileCount
        {
            get { return _FileCount; }
        }
    }

    public class ItemCopiedEventArgs : EventArgs
    {
        private String _Source;
        private String _Destination;
        private Int64 _Size;
        private Int32 _Index;
        private Int32 _TotalCount;
        private Boolean _IsFolder;

        /// <summary>
        /// Index and TotalCount are adjacent Int32 parameters, so the compiler does not catch them
        /// passed in the wrong order.
        /// </summary>
        public ItemCopiedEventArgs(String Source, String Destination, Int64 Size, Int32 Index, Int32 TotalCount, Boolean IsFolder)
        {
            _Source = Source;
            _Destination = Destination;
            _Size = Size;
            _Index = Index;
            _TotalCount = TotalCount;
            _IsFolder = IsFolder;
        }

        public string Source
        {
            get { return _Source; }
        }

        public string Destination
        {
            get { return _Destination; }
        }

        public Int64 Size
        {
            get { return _Size; }
        }

        public Int32 Index
        {
            get { return _Index; }
        }

        public Int32 TotalCount
        {
            get { return _TotalCount; }
        }

        public Boolean IsFolder
        {
            get { return _IsFolder; }
        }
    }

    public class CopyCompleteEventArgs : EventArgs
    {
        private Boolean _Cancelled;

        public CopyCompleteEventArgs(Boolean Cancelled)
        {
            _Cancelled = Cancelled;
        }

        public Boolean Cancelled
        {
            get { return _Cancelled; }
        }
    }

    public class CopyErrorEventArgs : EventArgs
    {
        private String _Source;
        private String _Destination;
        private Exception _Exception;

        /// <summary>
        /// The exception is kept as passed, including null, and no message or path is derived from
        /// it here.
        /// </summary>
        public CopyErrorEventArgs(String Source, String Destination, Exception Exception)
        {
            _Source = Source;
            _Destination = Destination;
            _Exception = Exception;
        }

        public string Source
        {
            get { return _Source; }
        }

        public string Destination
        {
            get { return _Destination; }
        }

        public Exception Exception
        {
            get { return _Exception; }
        }
    }
}
