namespace flib_cli.NArchive
{
    /// <summary>
    /// Managed copy of one property entry from the native library; the strings are copied, while
    /// pcArchive keeps pointing into native memory.
    /// </summary>
    public class ARCHIVE_PROPERTY
    {
        public string strProvider;				// Archive provider
        public string strName;					// Archive's name
        public string strType;					// File type of Archive
        public string strExt;					// Extension of Archive
        public bool bFind;						// Can it Find in Archive or not
        public bool bCompress;					// Can it Compress in Archive or not
        public bool bExtract;					// Can it Extract in Archive or not
        public bool bUpdate;					// Can it Update in Archive or not
        public bool bRename;					// Can it Rename in Archive or not
        public bool bDelete;					// Can it Delete in Archive or not
        public unsafe flib.CArchive* pcArchive;

		// Constructor
		public unsafe ARCHIVE_PROPERTY(flib.NArchive.ARCHIVE_PROPERTY* stProperty)
		{
			this.strProvider = new string(stProperty->strProvider.c_str());
			this.strName = new string(stProperty->strName.c_str());
			this.strType = new string(stProperty->strType.c_str());
			this.strExt = new string(stProperty->strExt.c_str());
			this.bFind = stProperty->bFind != 0;
			this.bCompress = stProperty->bCompress != 0;
			this.bExtract = stProperty->bExtract != 0;
			this.bUpdate = stProperty->bUpdate != 0;
			this.bRename = stProperty->bRename != 0;
			this.bDelete = stProperty->bDelete != 0;
			this.pcArchive = stProperty->pcArchive;
		}

		// Constructor ( Default )
		public unsafe ARCHIVE_PROPERTY()
		{
			string strEmpty = "";
			this.strProvider = strEmpty;
			this.strName = strEmpty;
			this.strType = strEmpty;
			this.strExt = strEmpty;
			this.bFind = false;
			this.bCompress = false;
			this.bExtract = false;
			this.bUpdate = false;
			this.bRename = false;
			this.bDelete = false;
			this.pcArchive = null;
		}
    }

    /// <summary>
    /// Managed copy of one archive entry; the default constructor gives zero sizes and an empty
    /// path.
    /// </summary>
    public class ARCHIVE_FILE
    {
        public long nOriginalSize;				// original size
        public long nCompressedSize;			// Compressed size
        public double dRatio;					// compression rate
        public string strFullPath;				// Full path
        public System.DateTime stUpdateTime;	// Update time

		// Constructor
		public unsafe ARCHIVE_FILE(flib.NArchive.ARCHIVE_FILE* stFile)
		{
			this.nOriginalSize = stFile->nOriginalSize;
			this.nCompressedSize = stFile->nCompressedSize;
			this.dRatio = stFile->dRatio;
			this.strFullPath = new string(stFile->strFullPath.c_str());
			this.stUpdateTime = new System.DateTime(stFile->nUpdateTime);
		}

		// Constructor ( Default )
		public ARCHIVE_FILE()
		{
			this.nOriginalSize = 0L;
			this.nCompressedSize = 0L;
			this.dRatio = 0.0;
			this.strFullPath = "";
			this.stUpdateTime = System.DateTime.MinValue;
		}
    }

    public class ARCHIVEFILETREE_NODE
    {
        public readonly ARCHIVE_FILE stFile = new ARCHIVE_FILE();	//	ファイルの情報
        public string strFileName;				//	ファイル名

		// Constructor
		public unsafe ARCHIVEFILETREE_NODE(flib.NArchive.ARCHIVEFILETREE_NODE* stNode)
		{
			// Replaces the field initializer's default ARCHIVE_FILE with a copy of the native
			// node's entry.
			this.stFile = new ARCHIVE_FILE(&stNode->stFile);
			this.strFileName = new string(stNode->strFileName.c_str());
		}

		// Constructor ( Default )
		public ARCHIVEFILETREE_NODE()
		{
			this.strFileName = "";
		}
    }
}
