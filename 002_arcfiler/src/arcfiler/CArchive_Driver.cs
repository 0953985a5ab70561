/*
 * Sits between the archive windows and the native archive library. It opens one archive at a time
 * through CArchive_Unify, loads every entry into a native file tree, and answers folder-tree,
 * file-list and extraction requests from that tree. Open must run before the listing and
 * extraction calls, and each Open starts with Close, so the previous archive's state is dropped
 * first. File-type names and icons are looked up per extension in the registry and cached,
 * together with one shared ImageList whose indexes the list items use. It also owns an optional
 * temporary directory under a caller-chosen base, which is deleted when a new one is set or on
 * disposal.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using flib_cli;
using flib_cli.NArchive;

using EXT_MODE = flib.NArchive.EXT_MODE;

namespace arcfiler
{
	public partial class CArchive_Driver : IDisposable
	{
	    protected Form m_frmWindow;
	    protected CArchive_Unify m_pcArchive;
	    /// <summary>
	    /// Native file tree allocated with AllocHGlobal in the constructor and kept across
	    /// archives. Open adds each entry to it, Close calls Destroy on it, and only
	    /// ReleaseResources frees it.
	    /// </summary>
	    protected unsafe flib.CArchive_FileTree* m_pcFileTree;

		protected string m_strFileFullPath;					// Full path
		protected string m_strFileName;						// Filename

		protected int m_nFileCount;								// Number of files
		protected long m_llFileSize;							// Total original size
		protected long m_llCompressFileSize;					// Total compressed size
		protected long m_llExtractFileSize;						// Total extracted size
		protected double m_dAvgRatio;							// Average compression rate

		protected bool m_bFileOpened;							// Flag of whether the file is opened

	    /// <summary>
	    /// Maps an extension string, including its dot, to its FILE_EXT, so the registry and the
	    /// icon file are read at most once per extension. Keys are compared case-sensitively by the
	    /// default Hashtable comparer, so ".TXT" and ".txt" are separate entries.
	    /// </summary>
	    protected Hashtable m_stExtCache;						// Extension and pictogram information cache
	    /// <summary>
	    /// Icons for the list. Index 0 is the fallback icon the constructor adds when it can be
	    /// extracted, and GetExtInfo appends one image per extension that has an icon.
	    /// </summary>
	    protected ImageList m_ilIcon;								// image list

		/// <summary>
		/// Properties of the archiver that opened the current archive. This is the same object
		/// CArchive_Unify fills in, and it is null after Close.
		/// </summary>
		protected ARCHIVE_PROPERTY m_pstProperty;				// Library Properties
		/// <summary>
		/// One entry per archiver the library reports, filled once by the constructor.
		/// </summary>
		protected ARCHIVE_PROPERTY[] m_pstPropertys;			// Library Properties

	    /// <summary>
	    /// Temporary base directory ending in a backslash. It is null until Create_TempDirectory
	    /// succeeds, and null again after Cleanup_TempDirectory.
	    /// </summary>
	    protected string m_strTempDirectory;

        protected bool m_bListViewRowsPluralColor;               // Color of rows that alternate and display
        /// <summary>
        /// Builds the native objects first, then the icon cache, then reads the archiver list. The
        /// tree's block is freed again if its Construct throws.
        /// </summary>
        public unsafe CArchive_Driver()
        {
            this.m_pcArchive = new CArchive_Unify();
            flib.CArchive_FileTree* pcFileTree = (flib.CArchive_FileTree*) Marshal.AllocHGlobal(sizeof(flib.CArchive_FileTree));
            try
            {
                pcFileTree->Construct();
            }
            catch
            {
                Marshal.FreeHGlobal((IntPtr) pcFileTree);
                throw;
            }
            this.m_pcFileTree = pcFileTree;
            this.m_stExtCache = new Hashtable();
            this.m_ilIcon = new ImageList();
            // Added first so that it lands at index 0, the index FILE_EXT defaults to. When
            // extraction returns null, index 0 goes instead to the first extension icon GetExtInfo
            // adds.
            Bitmap pcNonassociatedIcon = this.ExtractNonassociatedIcon();
            if (pcNonassociatedIcon != null) {
                this.m_ilIcon.Images.Add(pcNonassociatedIcon);
            }
            this.m_nFileCount = 0;
            this.m_llFileSize = 0L;
            this.m_llCompressFileSize = 0L;
            this.m_llExtractFileSize = 0L;
            this.m_dAvgRatio = 0.0;
            this.m_bFileOpened = false;
            this.m_strTempDirectory = null;
            // Initializes the unified library before EnumProperty is called below.
            this.m_pcArchive.ClassInitialize();
            this.m_pstProperty = new ARCHIVE_PROPERTY();
            this.m_pstPropertys = new ARCHIVE_PROPERTY[0];
            int i = 0;
            ARCHIVE_PROPERTY stProperty = null;
            // Asks for indexes 0, 1, 2 and so on until EnumProperty returns false, growing the
            // array by one per archiver. With three archivers the array ends with length 3; with
            // none it stays empty.
            if (this.m_pcArchive.EnumProperty(0, ref stProperty))
            {
                do
                {
                    System.Array.Resize<ARCHIVE_PROPERTY>(ref this.m_pstPropertys, i + 1);
                    this.m_pstPropertys[i] = stProperty;
                    i++;
                }
                while (this.m_pcArchive.EnumProperty(i, ref stProperty));
            }
        }

        /// <summary>
        /// Runs only when Dispose was not called, since Dispose suppresses finalization.
        /// </summary>
        ~CArchive_Driver() {
            this.Dispose(false);
        }

        /// <summary>
        /// The order matters: Close still needs the archive wrapper and the file tree, so both are
        /// released last. Each field is nulled after release, so a second call skips whatever is
        /// already gone.
        /// </summary>
        private unsafe void ReleaseResources() {
            this.Close();
            this.Cleanup_TempDirectory();
            if (this.m_stExtCache != null) {
                IDisposable disposable = this.m_stExtCache as IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
                this.m_stExtCache = null;
            }
            if (this.m_ilIcon != null) {
                this.m_ilIcon.Dispose();
                this.m_ilIcon = null;
            }
            // Uninitializes the tree, then frees the AllocHGlobal block the constructor made.
            if (this.m_pcFileTree != null) {
                this.m_pcFileTree->Uninitialize();
                Marshal.FreeHGlobal((IntPtr) this.m_pcFileTree);
                this.m_pcFileTree = null;
            }
            if (this.m_pcArchive != null) {
                this.m_pcArchive.Dispose();
                this.m_pcArchive = null;
            }
        }

        /**
		 * Close the file.
		 */
        public unsafe bool Close() {
            this.m_bFileOpened = false;
            if (this.m_strFileFullPath != null) {
                this.m_strFileFullPath = null;
                this.m_strFileName = null;
            }
            // m_pstProperty refers to the object owned by CArchive_Unify, so dropping the
            // reference here does not clear that object's fields.
            if (this.m_pstProperty != null) {
                IDisposable disposable = this.m_pstProperty as IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
                this.m_pstProperty = null;
            }
            // The archive is closed before it is uninitialized, and the tree allocation is kept so
            // the next Open can add to it. Only the flag, the names and the property are reset
            // here, so the count and size fields keep the last archive's values until a successful
            // Open overwrites them.
            if (this.m_pcArchive != null) {
                this.m_pcArchive.Close();
                this.m_pcArchive.Uninitialize();
            }
            if (this.m_pcFileTree != null) {
                this.m_pcFileTree->Destroy();
            }
            return true;
        }

        /**
		 * Extract
		 * \param strExtractFiles The files which you want to extract.
		 * If it is empty, nothing is extracted.
		 * \param strThawDirectory Destination Directory
		 * \param bOverwrite A flag of whether it will overwrite any existing file or not
		 * \param bDirectoryPath A flag to reproduce a directory structure with a file.
		 * Do not forget the '\'.
		 * \return Files that were extracted successfully
		 */
        public int Extract(string[] strExtractFiles, string strThawDirectory, bool bOverwrite, bool bDirectoryPath) {
            // The destination is created before the empty-list check, so it exists even when
            // nothing is extracted.
            try {
                uint nFlag;

                Directory.CreateDirectory(strThawDirectory);
                if (strExtractFiles.Length <= 0) {
                    return 0;
                }
                nFlag = 0;
                // Each flag pair picks one mode per choice. For example, bOverwrite true and
                // bDirectoryPath false give EXT_MODE_ALLFILES, EXT_MODE_NODIRPATH and
                // EXT_MODE_OVERWRITE.
                nFlag |= (uint) (bOverwrite ? EXT_MODE.EXT_MODE_ALLFILES : EXT_MODE.EXT_MODE_OLDFILES);
                nFlag |= (uint) (bDirectoryPath ? EXT_MODE.EXT_MODE_DIRPATH : EXT_MODE.EXT_MODE_NODIRPATH);
                nFlag |= (uint) (bOverwrite ? EXT_MODE.EXT_MODE_OVERWRITE : EXT_MODE.EXT_MODE_PROMPTOVERWRITE);
                return this.m_pcArchive.Extract(strExtractFiles, strThawDirectory, (EXT_MODE) nFlag);
            } catch (Exception exception) {
                MessageBox.Show("一時フォルダに解凍用のフォルダを作成できませんでした\n\n■原因\n" + exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }
        }

        /**
		 * Set the tree of directories from the contained files.
		 * \param frmTreeNodeRoot Tree of directories
		 * \return The number of folders which were created
		 */
        public int Get_DirectoryTree(ref TreeNode frmTreeNodeRoot) {
            // Replaces whatever node the caller passed with a new root. Its Name "/" is the path
            // the recursive overload starts from, and the returned count excludes the root itself.
            frmTreeNodeRoot = new TreeNode();
            frmTreeNodeRoot.Text = "[ルート]";
            frmTreeNodeRoot.Name = "/";
            return this.Get_DirectoryTree("/", ref frmTreeNodeRoot);
        }

        /**
		 * Open an archive; runs on the worker thread and reports progress 0..1000.
		 * \param strFilePath The archive
		 * \return FALSE : No archiver takes the file
		 */
        public unsafe bool Open(string strFilePath, System.ComponentModel.BackgroundWorker cmBackgroundWorker) {
            // Closes first, so a failed Open leaves no archive loaded. The two size totals are
            // reset because the loop below adds to them.
            this.Close();
            this.m_llExtractFileSize = 0L;
            this.m_llCompressFileSize = 0L;
            if (!this.m_pcArchive.Open(strFilePath)) {
                return false;
            }
            int nCount = this.m_pcArchive.GetFileCount();
            for (int i = 0; i < nCount; i++) {
                flib.NArchive.ARCHIVE_FILE* pstFile = this.m_pcArchive.EnumFile(i);
                // Each native entry is added to the tree, and its sizes are summed.
                this.m_pcFileTree->Add(pstFile);
                this.m_llExtractFileSize += pstFile->nOriginalSize;
                this.m_llCompressFileSize += pstFile->nCompressedSize;
                // Reports progress in thousandths: with 4 entries the reports are 250, 500, 750
                // and 1000. With no entries the loop is skipped, so no division by zero happens.
                cmBackgroundWorker.ReportProgress((i + 1) * 1000 / nCount);
            }
            this.m_strFileFullPath = strFilePath;
            this.m_strFileName = Path.GetFileName(strFilePath);
            // The file count comes from the tree, covering all files under "/" including
            // subfolders, not from nCount.
            this.m_nFileCount = this.m_pcFileTree->GetFiles("/", true).Length;
            this.m_llFileSize = this.m_llExtractFileSize;
            // Ratio of compressed to original bytes: 300 compressed out of 1000 original gives
            // 0.3. It is 0.0 when no original bytes were counted.
            this.m_dAvgRatio = (this.m_llExtractFileSize > 0) ? (double) this.m_llCompressFileSize / this.m_llExtractFileSize : 0.0;
            // This is the object CArchive_Unify filled during Open, not a copy of it.
            this.m_pstProperty = this.m_pcArchive.stProperty;
            this.m_bFileOpened = true;
            return true;
        }

        /**
		 * Add the folders under a path as child nodes, recursively.
		 * \param strPath Folder in the archive ("/docs/")
		 * \param frmTreeNode Node that gets the children
		 * \return The number of folders which were added
		 */
        public unsafe int Get_DirectoryTree(string strPath, ref TreeNode frmTreeNode) {
            int nCount = 0;
            // GetDirectories yields folder paths ending in '/'. Each one becomes a child node and
            // is expanded depth-first before it is attached.
            foreach (string strDirectory in this.m_pcFileTree->GetDirectories(strPath)) {
                TreeNode frmChildNode = new TreeNode();
                // Strips the trailing '/' and keeps the last segment: "/docs/img/" gives Text
                // "img", while Name keeps "/docs/img/" so the node can be passed back as a path.
                string strName = strDirectory.Substring(0, strDirectory.Length - 1);
                frmChildNode.Text = strName.Substring(strName.LastIndexOf('/') + 1);
                frmChildNode.Name = strDirectory;
                // Counts this folder plus every folder below it. For /a/ containing /a/b/ and
                // /a/c/, the call that handles /a/ adds 3.
                nCount += 1 + this.Get_DirectoryTree(strDirectory, ref frmChildNode);
                frmTreeNode.Nodes.Add(frmChildNode);
            }
            return nCount;
        }

        /**
		 * Get the archive paths of the files in a folder.
		 * \return The number of files
		 */
        public unsafe int Get_DirectoryFiles(string strPath, ref string[] strFiles, bool bIncludeSubFolder) {
            // bIncludeSubFolder is passed through to the tree, so the result lists either the
            // folder's own files or every file beneath it.
            flib.NArchive.ARCHIVEFILETREE_NODE*[] pstNodes = this.m_pcFileTree->GetFiles(strPath, bIncludeSubFolder);
            strFiles = new string[pstNodes.Length];
            for (int i = 0; i < pstNodes.Length; i++) {
                // Copies each native path into a managed string, one array slot per node.
                strFiles[i] = new string(pstNodes[i]->stFile.strFullPath.c_str());
            }
            return strFiles.Length;
        }

        /**
		 * Make the list items of a folder ("*" : every file).
		 * \param nFileCount, nFileSize Files directly in the folder
		 * \param nFileSize_All Size of the folder with its subfolders
		 */
        public unsafe void Get_FileListViewItems(string strPath, ref ListViewItem[] frmItems, ref ImageList ilIcon,
                ref int nFileCount, ref long nFileSize, ref long nFileSize_All) {
            // "*" stands for the whole archive: the listing starts at "/" and includes subfolders.
            // Any other path lists only the files directly in that folder.
            bool bAllFiles = (strPath.CompareTo("*") == 0);
            if (bAllFiles) {
                strPath = "/";
            }
            flib.NArchive.ARCHIVEFILETREE_NODE*[] pstNodes = this.m_pcFileTree->GetFiles(strPath, bAllFiles);
            frmItems = new ListViewItem[pstNodes.Length];
            nFileCount = pstNodes.Length;
            nFileSize = 0L;
            for (int i = 0; i < pstNodes.Length; i++) {
                // Wraps the native node in managed copies of its name and file data; the item
                // keeps the file data as its Tag.
                ARCHIVEFILETREE_NODE stNode = new ARCHIVEFILETREE_NODE(pstNodes[i]);
                ARCHIVE_FILE stFile = stNode.stFile;
                // The type name and icon index come from the per-extension cache.
                FILE_EXT stExt = this.GetExtInfo(this.GetFileExt(stNode.strFileName));
                ListViewItem frmItem = new ListViewItem(stNode.strFileName, stExt.nImageListIndex);
                frmItem.Name = stFile.strFullPath;
                frmItem.Tag = stFile;
                frmItem.SubItems.Add(stExt.strType);
                // Sizes use group separators; 1234567 becomes "1,234,567" in a culture that groups
                // with commas.
                frmItem.SubItems.Add(string.Format("{0:n0}", stFile.nOriginalSize));
                frmItem.SubItems.Add(string.Format("{0:n0}", stFile.nCompressedSize));
                // dRatio is a fraction, so 0.3 is shown as "30.0 %".
                frmItem.SubItems.Add(string.Format("{0:n1} %", stFile.dRatio * 100));
                frmItem.SubItems.Add(stFile.stUpdateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                // Folder part of the entry's path, with its trailing '/': "/docs/a.txt" gives
                // "/docs/", and a path with no '/' gives an empty string.
                frmItem.SubItems.Add(stFile.strFullPath.Substring(0, stFile.strFullPath.LastIndexOf('/') + 1));
                if (this.m_bListViewRowsPluralColor) {
                    // Even rows are tinted when alternating colors are on; otherwise rows keep the
                    // list's default color.
                    frmItem.BackColor = (i % 2 == 0) ? Color.Azure : Color.White;
                }
                frmItems[i] = frmItem;
                nFileSize += stFile.nOriginalSize;
            }
            nFileSize_All = 0L;
            // Total for the folder including its subfolders. The all-files listing is already that
            // set, so it is reused; otherwise the tree is queried again recursively.
            foreach (flib.NArchive.ARCHIVEFILETREE_NODE* pstNode in bAllFiles ? pstNodes : this.m_pcFileTree->GetFiles(strPath, true)) {
                nFileSize_All += pstNode->stFile.nOriginalSize;
            }
            // Hands back the driver's own ImageList, whose indexes the items above use. The driver
            // disposes it in ReleaseResources.
            ilIcon = this.m_ilIcon;
        }

        /**
		* Set the directory to be used for temporary purposes
		* \param strDirectory Directory
		* \return Success or fail
		*/
        public bool Set_TempDirectory(string strDirectory) {
            // Deletes any previous temporary directory before picking a new one. strDirectory must
            // end with a separator because the subfolder name is appended directly.
            this.Cleanup_TempDirectory();
            string directory = this.Generate_TempDirectoryName(strDirectory + @"arcfiler\");
            return this.Create_TempDirectory(directory);
        }

        /**
		 * Generate the name of a temporary directory
		 * \param strDirectory Base Directory
		 * \return The path to the desired directory
		 */
        public string Generate_TempDirectoryName(string strDirectory) {
            string path;
            // Tries random names until one does not exist yet. The name is only chosen here; the
            // directory is not created.
            Random random = new Random();
            do {
                // The name is random.Next() in hex; 255 gives "tff\", which is appended to the
                // base.
                path = strDirectory + string.Format(@"t{0:x0}\", random.Next());
            } while (Directory.Exists(path));
            return path;
        }

        public string Generate_ExtractTempDirectoryName() {
            // Builds a fresh random folder inside the current temporary directory, followed by the
            // archive's file name, such as base\t1a2b\data.zip\. It relies on Set_TempDirectory
            // and Open having run, and creates nothing.
            return (this.Generate_TempDirectoryName(this.m_strTempDirectory) + this.m_strFileName + @"\");
        }

        /**
		 * Create a temporary directory.
		 * \param strDirectory Temporary directory path
		 * \return FALSE : Creation Failed
		 */
        protected bool Create_TempDirectory(string strDirectory) {
            try {
                if (!Directory.Exists(strDirectory)) {
                    Directory.CreateDirectory(strDirectory);
                }
                // The path is recorded only after the directory exists, so a failure leaves
                // m_strTempDirectory unchanged.
                this.m_strTempDirectory = strDirectory;
            } catch (Exception exception) {
                MessageBox.Show("一時ディレクトリの作成に失敗しました\n\n■原因\n" + exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false only when no directory was set. The path is forgotten even when deletion
        /// fails, after the error box is shown.
        /// </summary>
        protected bool Cleanup_TempDirectory() {
            if (this.m_strTempDirectory == null) {
                return false;
            }
            try {
                if (Directory.Exists(this.m_strTempDirectory)) {
                    Directory.Delete(this.m_strTempDirectory, true);
                }
            } catch (Exception exception) {
                MessageBox.Show("一時ディレクトリの削除に失敗しました\n\n■原因\n" + exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.m_strTempDirectory = null;
            return true;
        }

        /**
		 * Get the extension
		 * \param strFileName Full path or file name
		 * \return Extension
		 */
        protected string GetFileExt(string strFileName) {
            // Takes the extension from the last dot of the name, dot included: "a/file.txt" gives
            // ".txt". "a.b/file", a name with no dot, and a name ending in a dot all give ".".
            int index = strFileName.LastIndexOf('.');
            // A dot before the last separator belongs to a folder name, not to the file.
            if (index > strFileName.LastIndexOfAny(new char[] { '\\', '/' })) {
                return strFileName.Substring(index);
            }
            return ".";
        }

        /**
		 * Information acquisition related to the extension
		 * \param strFileExt Extension
		 * \return Exntension information
		 */
        protected FILE_EXT GetExtInfo(string strFileExt) {
            // On a cache miss, the registry supplies the type name and icon location, the icon is
            // rendered and appended to m_ilIcon, and the result is cached under the exact
            // extension string.
            FILE_EXT stExt = this.m_stExtCache[strFileExt] as FILE_EXT;
            if (stExt == null) {
                stExt = new FILE_EXT();
                CRegistry_GetFileType.STFileType pstFileType = new CRegistry_GetFileType.STFileType();
                CRegistry_GetFileType.GetFileType(strFileExt, pstFileType);
                string strFileType = pstFileType.strFileType;
                if ((strFileType != null) && (strFileType.CompareTo("") != 0)) {
                    stExt.strType = strFileType;
                } else {
                    // With no usable registry type, the name falls back to the extension without
                    // its dot plus a fixed suffix, or a fixed word alone for ".".
                    stExt.strType = CRegistry_GetFileType.GetDefaultFileType(strFileExt);
                }
                string strIconFilePath = pstFileType.strIconFilePath;
                if ((strIconFilePath != null) && (strIconFilePath.CompareTo("") != 0)) {
                    Bitmap image = null;
                    CIcon cicon = new CIcon();
                    if (cicon.ExtractIcon(strIconFilePath)) {
                        image = cicon.SmallIcon.ToBitmap();
                        cicon.DestroyIcon();
                    }
                    cicon.Dispose();
                    if (image != null) {
                        // The new image's index is the image count before it is added. An
                        // extension with no icon keeps index 0, the shared fallback.
                        stExt.nImageListIndex = this.m_ilIcon.Images.Count;
                        this.m_ilIcon.Images.Add(image);
                    }
                }
                // The entry is cached even when nothing was found, so a failed lookup is not
                // repeated.
                this.m_stExtCache.Add(strFileExt, stExt);
            }
            return stExt;
        }

        /// <summary>
        /// Gets the small icon for files with no registered icon, taken through CIcon from
        /// shell32.dll in the system directory. Returns null when extraction fails.
        /// </summary>
        protected Bitmap ExtractNonassociatedIcon() {
            Bitmap result = null;
            CIcon cicon = new CIcon();
            if (cicon.ExtractIcon(System.Environment.SystemDirectory + @"\shell32.dll", 0)) {
                result = cicon.SmallIcon.ToBitmap();
                // ToBitmap makes a separate image, so the icons can be destroyed right after.
                cicon.DestroyIcon();
            }
            cicon.Dispose();
            return result;
        }

        public Form frmWindow {
            set {
                this.m_frmWindow = value;
            }
        }

        public string strFileName {
            get {
                return this.m_strFileName;
            }
        }

        public int nFileCount {
            get {
                return this.m_nFileCount;
            }
        }

        public long llFileSize {
            get {
                return this.m_llFileSize;
            }
        }

        public long llCompressFileSize {
            get {
                return this.m_llCompressFileSize;
            }
        }

        public long llExtractFileSize {
            get {
                return this.m_llExtractFileSize;
            }
        }

        public double dAvgRatio {
            get {
                return this.m_dAvgRatio;
            }
        }

        public bool bFileOpened {
            get {
                return this.m_bFileOpened;
            }
        }

        public ARCHIVE_PROPERTY pstProperty {
            get {
                return this.m_pstProperty;
            }
        }

        public ARCHIVE_PROPERTY[] pstPropertys {
            get {
                return this.m_pstPropertys;
            }
        }

        public bool bListViewRowsPluralColor {
            get {
                return this.m_bListViewRowsPluralColor;
            }
            set {
                this.m_bListViewRowsPluralColor = value;
            }
        }

        /// <summary>
        /// disposing is not consulted, so the finalizer path releases the same resources as
        /// Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            this.ReleaseResources();
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cached per-extension data: the display type and the ImageList index, which defaults to
        /// 0, the fallback icon.
        /// </summary>
        protected class FILE_EXT
        {
            public string strType;
            public int nImageListIndex;

            public FILE_EXT()
            {
                this.strType = "";
                this.nImageListIndex = 0;
            }
        }
	}
}
