/*
 * Holds the program's settings as a tree of XML-serializable classes and wraps them in controller
 * classes that apply those settings to the running program. STConfig and its nested ST* classes
 * are plain data whose public fields map to elements and attributes of one XML file. CConfig owns
 * one such tree and builds CGeneral, CExtract, COpen and CView (CView also builds CWindow). Each
 * wrapper keeps a reference to its own branch, so property setters edit the same objects that Save
 * later writes. Load reads the file and passes the result to Update, which rebinds each wrapper to
 * its new branch and pushes values to the archive driver and the main form. Main starts the
 * program by running the main form.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace arcfiler {
    static class Program {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for features such as
        /// drag and drop and the clipboard.
        /// </summary>
        [STAThread]
        static void Main() {
            // Blocks until the main form closes; the message loop for the whole program runs
            // inside this call.
            Application.Run(new Form_FilerMain());
        }
    }

    /// <summary>
    /// Root of the settings tree, written as the Config element with the version as an attribute.
    /// XmlSerializer builds it with the parameterless constructor and then overwrites only what the
    /// file contains, so any element missing from the file keeps the default set there.
    /// </summary>
    [XmlRoot("Config")]
    public class STConfig : IDisposable {
        [XmlAttribute("Version")]
        public string strVersion;

        [XmlElement("General")]
        public STGeneral pstGeneral;

        [XmlElement("Extract")]
        public STExtract pstExtract;

        [XmlElement("Open")]
        public STOpen pstOpen;

        [XmlElement("View")]
        public STView pstView;

        /// <summary>
        /// Deep copy: each branch is rebuilt through its own copy constructor, so edits to the copy
        /// never reach the source tree. The source and every branch must be non-null, since each
        /// one is dereferenced.
        /// </summary>
        public STConfig(STConfig pstConfig) {
            pstGeneral = new STGeneral(pstConfig.pstGeneral);
            pstExtract = new STExtract(pstConfig.pstExtract);
            pstOpen = new STOpen(pstConfig.pstOpen);
            pstView = new STView(pstConfig.pstView);
            
            strVersion = pstConfig.strVersion;
        }

        public STConfig() {
            this.pstGeneral = new STGeneral();
            this.pstExtract = new STExtract();
            this.pstOpen = new STOpen();
            this.pstView = new STView();

            // Version written into new files; when a file is deserialized, its Version attribute
            // replaces this.
            strVersion = "0.01";
        }

		~STConfig() {
			Dispose(false);
		}
#pragma warning disable 1591
		private void Dispose_Members() {
			IDisposable disposable = pstGeneral;
			if(disposable != null)
				disposable.Dispose();

			disposable = pstView;
			if(disposable != null)
				disposable.Dispose();
		}
#pragma warning restore 1591

		/// <summary>
		/// Both branches release the same two children, pstGeneral and pstView; the finalizer path
		/// reaches them through Dispose_Members.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if(disposing == true) {
				IDisposable disposable = pstGeneral;
				if(disposable != null)
					disposable.Dispose();

				disposable = pstView;
				if(disposable != null)
					disposable.Dispose();

			} else {
				Dispose_Members();
			}

			return;
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		}





        /// <summary>
        /// General settings: tree options and an optional user-chosen temporary directory, which is
        /// only used while bUseUserTempDirectory is set.
        /// </summary>
        public class STGeneral : IDisposable {

            [XmlElement("FirstFolderOfAllFiles")]
            public bool bFirstFolderOfAllFiles;

            [XmlElement("ExpandTreeNode")]
            public bool bExpandTreeNode;

            [XmlElement("UseUserTempDirectory")]
            public bool bUseUserTempDirectory;

            [XmlElement("UserTempDirectory")]
            public string strUserTempDirectory;



            public STGeneral(STGeneral pstGeneral) {
                bFirstFolderOfAllFiles = pstGeneral.bFirstFolderOfAllFiles;
                bExpandTreeNode = pstGeneral.bExpandTreeNode;
                strUserTempDirectory = pstGeneral.strUserTempDirectory;
                bUseUserTempDirectory = pstGeneral.bUseUserTempDirectory;
            }
            /// <summary>
            /// The custom directory defaults to the system temp path while staying disabled, so
            /// turning it on without choosing a path still gives a usable location.
            /// </summary>
            public STGeneral() {
                bFirstFolderOfAllFiles = false;
                bExpandTreeNode = true;
                strUserTempDirectory = Path.GetTempPath();
                bUseUserTempDirectory = false;
            }



		    ~STGeneral() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }
	    }





        /// <summary>
        /// Extraction settings; strSelectDirectory holds the last chosen destination and is kept
        /// only while bSaveSelectDirectory is true, which the CExtract setter enforces.
        /// </summary>
        public class STExtract : IDisposable {

            [XmlElement("ExtractAllFilesCreateFolder")]
            public bool bExtractAllFilesCreateFolder;

            [XmlElement("TreeViewDragAndDropIncludeSubFolder")]
            public bool bTreeViewDragAndDropIncludeSubFolder;

            [XmlElement("SaveSelectDirectory")]
            public bool bSaveSelectDirectory;

            [XmlElement("SelectDirectory")]
            public string strSelectDirectory;



            public STExtract(STExtract pstExtract) {
                bExtractAllFilesCreateFolder = pstExtract.bExtractAllFilesCreateFolder;
                bTreeViewDragAndDropIncludeSubFolder = pstExtract.bTreeViewDragAndDropIncludeSubFolder;
                bSaveSelectDirectory = pstExtract.bSaveSelectDirectory;
                strSelectDirectory = pstExtract.strSelectDirectory;
            }
            public STExtract() {
                bExtractAllFilesCreateFolder = true;
                bTreeViewDragAndDropIncludeSubFolder = true;
                bSaveSelectDirectory = false;
                // Null marks that no directory is remembered; the CExtract setter resets it to
                // null.
                strSelectDirectory = null;
            }



		    ~STExtract() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }
	    }





        /// <summary>
        /// List of external programs that files can be opened with, written as a ViewerApplications
        /// element holding one ViewerApplication element per entry.
        /// </summary>
        public class STOpen : IDisposable {

            [XmlArray("ViewerApplications"), XmlArrayItem("ViewerApplication")]
            public VIEWERAPPLICATION[] stViewerApplications;

            /// <summary>
            /// One viewer entry: display name, the program's path and an overwrite flag, all copied
            /// as they are.
            /// </summary>
            public class VIEWERAPPLICATION {

                [XmlElement("Name")]
                public string strName;

                [XmlElement("FilePath")]
                public string strFilePath;

                [XmlElement("Overwrite")]
                public bool bOverwrite;

                public VIEWERAPPLICATION(VIEWERAPPLICATION pstViewerApplication) {
                    strName = pstViewerApplication.strName;
                    strFilePath = pstViewerApplication.strFilePath;
                    bOverwrite = pstViewerApplication.bOverwrite;
                }
                public VIEWERAPPLICATION() {
                    this.strName = this.strFilePath = "";
                    this.bOverwrite = false;
                }
            }




            /// <summary>
            /// Copies the array entry by entry, so the new tree shares no entries with the source.
            /// The source array must be non-null; an empty array gives an empty copy.
            /// </summary>
            public STOpen(STOpen pstOpen) {
                int i;
                VIEWERAPPLICATION[] pstWorkViewerApplication = pstOpen.stViewerApplications;
                int nmax = pstWorkViewerApplication.Length;

                stViewerApplications = new STOpen.VIEWERAPPLICATION[nmax];
                for(i = 0; i < nmax; i++)
                    stViewerApplications[i] = new VIEWERAPPLICATION(pstWorkViewerApplication[i]);
            }
            /// <summary>
            /// The default list has these two entries in this order. A loaded file that contains a
            /// ViewerApplications element replaces the whole array rather than merging its entries
            /// with these.
            /// </summary>
            public STOpen() {
                stViewerApplications = new VIEWERAPPLICATION[2];
                stViewerApplications[0] = new VIEWERAPPLICATION();
                stViewerApplications[0].strName = "関連づけ";
                stViewerApplications[0].strFilePath = "RELATE:";
                stViewerApplications[0].bOverwrite = false;

                stViewerApplications[1] = new VIEWERAPPLICATION();
                stViewerApplications[1].strName = "メモ帳";
                stViewerApplications[1].strFilePath = "notepad.exe";
                stViewerApplications[1].bOverwrite = true;
            }



		    ~STOpen() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }
	    }





        /// <summary>
        /// View settings: alternating row colour for the list view and the nested window placement.
        /// </summary>
        public class STView : IDisposable {

            [XmlElement("ListViewRowsPluralColor")]
            public bool bListViewRowsPluralColor;

            [XmlElement("Window")]
            public STWindow pstWindow;

            public STView(STView pstView) {
                bListViewRowsPluralColor = pstView.bListViewRowsPluralColor;
                pstWindow = new STWindow(pstView.pstWindow);
            }
            public STView() {
                bListViewRowsPluralColor = false;
                pstWindow = new STWindow();
            }



		    ~STView() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
			    IDisposable disposable = pstWindow;
			    if(disposable != null)
				    disposable.Dispose();
		    }
#pragma warning restore 1591

		    /// <summary>
		    /// Unlike the other branches, both paths dispose the nested STWindow.
		    /// </summary>
		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {
				    Dispose_Members();
			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }





            /// <summary>
            /// Window placement kept between runs; the two restore flags are written as attributes
            /// of the Window element, while the state and both rectangles are written as child
            /// elements.
            /// </summary>
            public class STWindow : IDisposable {

                [XmlAttribute("RestoreWindowPosition")]
                public bool bRestoreWindowPosition;

                [XmlAttribute("RestoreWindowSize")]
                public bool bRestoreWindowSize;

                [XmlElement("WindowState")]
                public FormWindowState eWindowState;

                [XmlElement("WindowBounds")]
                public Rectangle stWindowBounds;

                [XmlElement("WindowRestoreBounds")]
                public Rectangle stWindowRestoreBounds;



                public STWindow(STWindow pstWindow) {
                    bRestoreWindowPosition = pstWindow.bRestoreWindowPosition;
                    bRestoreWindowSize     = pstWindow.bRestoreWindowSize;
                    eWindowState           = pstWindow.eWindowState;
                    stWindowBounds         = pstWindow.stWindowBounds;
                    stWindowRestoreBounds  = pstWindow.stWindowRestoreBounds;
                }
                /// <summary>
                /// Default bounds are 800 by 480 at the screen origin; stWindowRestoreBounds keeps
                /// the default Rectangle value.
                /// </summary>
                public STWindow() {
                    bRestoreWindowPosition = false;
                    bRestoreWindowSize     = false;
                    eWindowState           = FormWindowState.Normal;
                    stWindowBounds.X       = 0;
                    stWindowBounds.Y       = 0;
                    stWindowBounds.Width   = 800;
                    stWindowBounds.Height  = 480;
                }



		        ~STWindow() {
			        Dispose(false);
		        }
#pragma warning disable 1591
		        private void Dispose_Members() {
		        }
#pragma warning restore 1591

		        protected virtual void Dispose(bool disposing) {
			        if(disposing == true) {

			        } else {
				        Dispose_Members();
			        }

			        return;
		        }

		        public void Dispose() {
			        Dispose(true);
			        GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		        }
	        }
        }
    }



    /// <summary>
    /// Owner of the live settings tree and its four section wrappers. The wrappers hold references
    /// into m_pstConfig, not copies, so writes through their properties change what Save
    /// serializes.
    /// </summary>
    public class CConfig : IDisposable {

        
        /// <summary>
        /// Not readonly because Update replaces it with a loaded tree.
        /// </summary>
        STConfig m_pstConfig;

        readonly CGeneral m_pcGeneral;
        readonly CExtract m_pcExtract;
        readonly COpen    m_pcOpen;
        readonly CView    m_pcView;

        /// <summary>
        /// Main-form driver; the wrappers reach the archive driver and the viewer list display
        /// through it.
        /// </summary>
        readonly CForm_FilerMain_Driver m_pcForm;



		~CConfig() {
			Dispose(false);
		}
#pragma warning disable 1591
		private void Dispose_Members() {
		}
#pragma warning restore 1591

		protected virtual void Dispose(bool disposing) {
			if(disposing == true) {

			} else {
				Dispose_Members();
			}

			return;
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		}



        /// <summary>
        /// Deep-copies another CConfig's settings while sharing its form driver. m_pcForm and
        /// m_pstConfig must be assigned before the wrappers are built, because their constructors
        /// read both through this instance.
        /// </summary>
        public CConfig(CConfig pcConfig) {

            m_pcForm = pcConfig.m_pcForm;

            m_pstConfig = new STConfig(pcConfig.m_pstConfig);

            m_pcGeneral = new CGeneral(this);
            m_pcExtract = new CExtract(this);
            m_pcOpen    = new COpen(this);
            m_pcView    = new CView(this);
        }
        /// <summary>
        /// Starts from the default tree; building the wrappers only binds them, and nothing is
        /// applied to the program until Update runs, directly or through Load.
        /// </summary>
        public CConfig(CForm_FilerMain_Driver pcForm) {
            m_pcForm = pcForm;

            m_pstConfig = new STConfig();

            m_pcGeneral = new CGeneral(this);
            m_pcExtract = new CExtract(this);
            m_pcOpen    = new COpen   (this);
            m_pcView    = new CView   (this);
        }

        /// <summary>
        /// Bare file name with no directory; Load and Save build their paths from the same literal.
        /// </summary>
        public string Get_ConfigFileName() {
            return "arcfiler.config.xml";
        }
        public string Get_ConfigFullPath_Module() {
            string strFilePath = "arcfiler.config.xml";

            // Directory of the running assembly, a backslash, then the name; for an executable in
            // C:\Tools this gives C:\Tools\arcfiler.config.xml.
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + strFilePath;
        }
        public string Get_ConfigFullPath_AppData() {
            string strFilePath = "arcfiler.config.xml";

            // The name is appended directly, so the user directory string must already end with a
            // separator.
            return Module1.Get_UserDirectory() + strFilePath;
        }



        /// <summary>
        /// Looks for the file in the user directory first and falls back to the executable's
        /// directory when it is absent there. Any failure to open or parse it, such as a missing
        /// file or malformed XML, is swallowed and leaves the loaded tree null, so Update then
        /// re-applies the current tree instead.
        /// </summary>
        public bool Load() {
            string strFilePath = "arcfiler.config.xml";
            STConfig pstConfig_Load = null;


            strFilePath = Module1.Get_UserDirectory() + strFilePath;

            if(!File.Exists(strFilePath)) {
                strFilePath = "arcfiler.config.xml";
                strFilePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + strFilePath;
            }

            try {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(STConfig));

                // Opened read-only; the finally closes the stream even when deserialization
                // throws.
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                try {
                    pstConfig_Load = (STConfig)xmlSerializer.Deserialize(fs);
                } finally {
                    fs.Close();
                }

            } catch(Exception) {
            }

            // The result reports whether the settings could be applied, not whether a file was
            // read.
            return Update(pstConfig_Load);
        }

        /// <summary>
        /// Always writes to the user directory, even when Load read the fallback file beside the
        /// executable. FileMode.Create truncates an existing file; errors are shown in a message
        /// box and not returned.
        /// </summary>
        public void Save() {

            string strFilePath = "arcfiler.config.xml";
            strFilePath = Module1.Get_UserDirectory() + strFilePath;

            try {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(STConfig));

                FileStream fs = new FileStream(strFilePath, FileMode.Create);
                try {
                    xmlSerializer.Serialize(fs, m_pstConfig);
                } finally {
                    fs.Close();
                }

            } catch(Exception e) {
                MessageBox.Show("設定ファイルの保存中にエラーが発生しました\n\n" +
                                "■原因\n" + e.Message, "エラー",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return;
        }

        /// <summary>
        /// Passing null keeps the current tree and only re-applies it to the program.
        /// </summary>
        public bool Update(STConfig pstConfig) {
            bool bFlag = true;

            STConfig.STGeneral pstConfigGeneral = null;
            STConfig.STExtract pstConfigExtract = null;
            STConfig.STOpen    pstConfigOpen    = null;
            STConfig.STView    pstConfigView    = null;

            // When a tree is given, each wrapper receives its own branch; otherwise all four
            // receive null and keep the branch they already hold.
            if(pstConfig != null) {
                m_pstConfig = pstConfig;

                pstConfigGeneral = pstConfig.pstGeneral;
                pstConfigExtract = pstConfig.pstExtract;
                pstConfigOpen    = pstConfig.pstOpen;
                pstConfigView    = pstConfig.pstView;
            }


            // The non-short-circuit & runs every section even after an earlier one fails, and the
            // result is true only if all four succeed. For example, General returning false while
            // the rest return true gives false, yet Extract, Open and View still ran.
            bFlag = m_pcGeneral.Update(pstConfigGeneral) & bFlag;

            bFlag = m_pcExtract.Update(pstConfigExtract) & bFlag;

            bFlag = m_pcOpen.Update(pstConfigOpen) & bFlag;

            bFlag = m_pcView.Update(pstConfigView) & bFlag;



            return bFlag;
        }
        public bool Update() {
            return this.Update(null);
        }

        public STConfig pstConfig {
            get { return m_pstConfig; }
        }

        public CGeneral pcGeneral {
            get { return m_pcGeneral; }
        }

        public CExtract pcExtract {
            get { return m_pcExtract; }
        }

        public COpen pcOpen {
            get { return m_pcOpen; }
        }

        public CView pcView {
            get { return m_pcView; }
        }




        /// <summary>
        /// Wraps the general branch and applies the temporary directory choice to the archive
        /// driver.
        /// </summary>
        public class CGeneral : IDisposable {

            readonly CArchive_Driver m_pcArchive_Driver;

            private STConfig.STGeneral m_pstGeneral;



		    ~CGeneral() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }



            public CGeneral(CConfig pcConfig) {
                m_pcArchive_Driver = pcConfig.m_pcForm.pcArchive_Driver;

                m_pstGeneral = pcConfig.m_pstConfig.pstGeneral;
            }


            public bool bFirstFolderOfAllFiles {
                get {
                    return m_pstGeneral.bFirstFolderOfAllFiles;
                }
                set {
                    m_pstGeneral.bFirstFolderOfAllFiles = value;
                }
            }

            public bool bExpandTreeNode {
                get {
                    return m_pstGeneral.bExpandTreeNode;
                }
                set {
                    m_pstGeneral.bExpandTreeNode = value;
                }
            }

            /// <summary>
            /// Exposed without setters; within this class they are written only by Update and
            /// Update_UserTempDirectory.
            /// </summary>
            public bool bUseUserTempDirectory {
                get {
                    return m_pstGeneral.bUseUserTempDirectory;
                }
            }
            public string strUserTempDirectory {
                get {
                    return m_pstGeneral.strUserTempDirectory;
                }
            }


            /// <summary>
            /// Accepts only an absolute path made of a drive letter, a colon and a backslash, with
            /// none of : * ? " &lt; &gt; | after them, and adds a trailing backslash when it is
            /// missing. For example, D:\work becomes D:\work\ and returns true, while a relative
            /// path like work is replaced by the system temp path and returns false.
            /// </summary>
            public bool Check_UserTempDirectoryPath(ref string strUserTempDirectory) {
                bool bError_Correction = true;

                if(new Regex(@"^[A-Za-z]:\\[^:*?""<>|]*$").Match(strUserTempDirectory).Success) {
                    // The pattern needs at least three characters, so the last-character index is
                    // always in range.
                    if(strUserTempDirectory[strUserTempDirectory.Length-1] != '\\') {
                        strUserTempDirectory = strUserTempDirectory + '\\';
                    }
                } else {
                    strUserTempDirectory = Path.GetTempPath();
                    bError_Correction    = false;
                }

                return bError_Correction;
            }



            /// <summary>
            /// Tries the configured directory first. If the driver rejects it, the method falls
            /// back to the system temp directory with the custom one disabled. Only if that also
            /// fails does it show an error and return false. The fallback is written into the tree,
            /// so a later Save stores it.
            /// </summary>
            public bool Update(STConfig.STGeneral pstGeneral) {
                bool bFlag_Successful = true;


                if(pstGeneral != null) {
                    m_pstGeneral = pstGeneral;
                }


                if(!Update_UserTempDirectory()) {

                    m_pstGeneral.strUserTempDirectory = Path.GetTempPath();
                    m_pstGeneral.bUseUserTempDirectory = false;

                    if(!Update_UserTempDirectory()) {

                        MessageBox.Show(
                             "このアプリケーションを実行するには、一時ディレクトリへ書き込むことができる必要があります。\n" +
                            @"一時ディレクトリ「" + Path.GetTempPath() + "」にアクセス権があるか確認してください。"
                            , "エラー",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);

                        bFlag_Successful = false;
                    }
                }

                return bFlag_Successful;
            }
            public bool Update() {
                return this.Update(null);
            }


            /// <summary>
            /// Validates the stored path in place, disabling the custom directory when the path is
            /// malformed, then hands the chosen folder to the archive driver and returns the
            /// driver's answer. Because the ref targets the tree's own field, the added backslash
            /// or replacement path stays in the settings.
            /// </summary>
            public bool Update_UserTempDirectory() {

                if(!Check_UserTempDirectoryPath(ref m_pstGeneral.strUserTempDirectory)) {
                    m_pstGeneral.bUseUserTempDirectory = false;
                }


                string strFolderName;


                if(m_pstGeneral.bUseUserTempDirectory) {
                    strFolderName = m_pstGeneral.strUserTempDirectory;
                } else {
                    // Whenever the custom directory is off, the system temp path is used, whatever
                    // strUserTempDirectory holds.
                    strFolderName = Path.GetTempPath();
                }


                return m_pcArchive_Driver.Set_TempDirectory(strFolderName);
            }
        }




        /// <summary>
        /// Wraps the extraction branch; its Update only rebinds the branch, pushes nothing to the
        /// program and returns true.
        /// </summary>
        public class CExtract : IDisposable {

            private STConfig.STExtract m_pstExtract;



		    ~CExtract() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }



            public CExtract(CConfig pcConfig) {
                m_pstExtract = pcConfig.m_pstConfig.pstExtract;
            }


            public bool bExtractAllFilesCreateFolder {
                get {
                    return m_pstExtract.bExtractAllFilesCreateFolder;
                }
                set {
                    m_pstExtract.bExtractAllFilesCreateFolder = value;
                }
            }

            public bool bTreeViewDragAndDropIncludeSubFolder {
                get {
                    return m_pstExtract.bTreeViewDragAndDropIncludeSubFolder;
                }
                set {
                    m_pstExtract.bTreeViewDragAndDropIncludeSubFolder = value;
                }
            }

            public bool bSaveSelectDirectory {
                get {
                    return m_pstExtract.bSaveSelectDirectory;
                }
                set {
                    m_pstExtract.bSaveSelectDirectory = value;

                    // Turning the option off discards the remembered directory, so it is not
                    // written to the file; turning it on leaves the stored value as it is.
                    if((!m_pstExtract.bSaveSelectDirectory) &&
                        (m_pstExtract.strSelectDirectory != null))
                    {
                        m_pstExtract.strSelectDirectory = null;
                    }
                }
            }
            public string strSelectDirectory {
                get {
                    return m_pstExtract.strSelectDirectory;
                }
                set {
                    m_pstExtract.strSelectDirectory = value;
                }
            }


            public bool Update(STConfig.STExtract pstExtract) {
                bool bFlag = true;

                if(pstExtract != null) {
                    m_pstExtract = pstExtract;
                }

                return bFlag;
            }
            public bool Update() {
                return this.Update(null);
            }

        }




        /// <summary>
        /// Wraps the viewer application list and keeps the main form's display of that list in step
        /// with the tree.
        /// </summary>
        public class COpen: IDisposable {

            private readonly CForm_FilerMain_Driver m_pcForm;

            private STConfig.STOpen m_pstOpen;



		    ~COpen() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }



            public COpen(CConfig pcConfig) {
                m_pcForm = pcConfig.m_pcForm;

                m_pstOpen = pcConfig.m_pstConfig.pstOpen;
            }


            /// <summary>
            /// Returns the tree's own array, so edits to its entries go straight into the saved
            /// settings.
            /// </summary>
            public STConfig.STOpen.VIEWERAPPLICATION[] stViewerApplications {
                get {
                    return m_pstOpen.stViewerApplications;
                }
            }


            public bool Check_ViewerApplication(ref STConfig.STOpen.VIEWERAPPLICATION stViewerApplication) {
                return true;
            }
            public bool Check_ViewerApplications(ref STConfig.STOpen.VIEWERAPPLICATION[] stViewerApplications) {
                return true;
            }


            /// <summary>
            /// The form is refreshed on every call, including a null argument, from whichever list
            /// the wrapper holds after rebinding.
            /// </summary>
            public bool Update(STConfig.STOpen pstOpen) {
                if(pstOpen != null) {
                    m_pstOpen = pstOpen;
                }

                m_pcForm.UI_Update_ViewerApplications(m_pstOpen.stViewerApplications);


                return true;
            }
            public bool Update() {
                return this.Update(null);
            }

            /// <summary>
            /// Re-sends the current list to the form without rebinding, so in-place edits to
            /// entries become visible.
            /// </summary>
            public bool Update_ViewerApplications() {
                m_pcForm.UI_Update_ViewerApplications(m_pstOpen.stViewerApplications);

                return true;
            }
        }




        /// <summary>
        /// Wraps the view branch: pushes the alternating-row setting to the archive driver and
        /// delegates window placement to CWindow.
        /// </summary>
        public class CView : IDisposable {

            readonly CArchive_Driver m_pcArchive_Driver;

            private readonly CWindow m_pcWindow;

            private STConfig.STView m_pstView;



		    ~CView() {
			    Dispose(false);
		    }
#pragma warning disable 1591
		    private void Dispose_Members() {
		    }
#pragma warning restore 1591

		    protected virtual void Dispose(bool disposing) {
			    if(disposing == true) {

			    } else {
				    Dispose_Members();
			    }

			    return;
		    }

		    public void Dispose() {
			    Dispose(true);
			    GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		    }



            public CView(CConfig pcConfig) {
                m_pcArchive_Driver = pcConfig.m_pcForm.pcArchive_Driver;

                m_pstView = pcConfig.m_pstConfig.pstView;

                // CWindow reads the same CConfig tree, so it starts bound to the same STWindow as
                // m_pstView.pstWindow.
                m_pcWindow = new CWindow(pcConfig);
            }


            public bool bListViewRowsPluralColor {
                get {
                    return m_pstView.bListViewRowsPluralColor;
                }
                set {
                    m_pstView.bListViewRowsPluralColor = value;
                }
            }

            public bool Update(STConfig.STView pstView) {
                bool bFlag = true;

                STConfig.STView.STWindow pstWindow  = null;

                // A new view branch also supplies the window branch; when pstView is null, CWindow
                // keeps its current branch.
                if(pstView != null) {
                    m_pstView  = pstView;

                    pstWindow  = pstView.pstWindow;
                }

                // Applied from m_pstView after rebinding, so a loaded value takes effect at once.
                m_pcArchive_Driver.bListViewRowsPluralColor = m_pstView.bListViewRowsPluralColor;

                return (m_pcWindow.Update(pstWindow) & bFlag);
            }
            /// <summary>
            /// Behaves like Update(null): the current colour flag is applied again and the window
            /// branch stays as it is.
            /// </summary>
            public bool Update() {
                bool bFlag = true;

                STConfig.STView.STWindow pstWindow  = null;

                m_pcArchive_Driver.bListViewRowsPluralColor = m_pstView.bListViewRowsPluralColor;

                return (m_pcWindow.Update(pstWindow) & bFlag);
            }

            public CWindow pcWindow {
                get { return m_pcWindow; }
            }


            /// <summary>
            /// Property wrapper over the window placement branch; its setters write straight into
            /// the tree, so values stored here are saved by the next Save.
            /// </summary>
            public class CWindow : IDisposable {

                private STConfig.STView.STWindow m_pstWindow;



		        ~CWindow() {
			        Dispose(false);
		        }
#pragma warning disable 1591
		        private void Dispose_Members() {
		        }
#pragma warning restore 1591

		        protected virtual void Dispose(bool disposing) {
			        if(disposing == true) {

			        } else {
				        Dispose_Members();
			        }

			        return;
		        }

		        public void Dispose() {
			        Dispose(true);
			        GC.SuppressFinalize(this); //ガベージコレクタにデストラクタを呼ばなくてもよいことを知らせます。
		        }




                public CWindow(CConfig pcConfig) {
                    m_pstWindow = pcConfig.m_pstConfig.pstView.pstWindow;
                }


                public bool bRestoreWindowPosition {
                    get {
                        return m_pstWindow.bRestoreWindowPosition;
                    }
                    set {
                        m_pstWindow.bRestoreWindowPosition = value;
                    }
                }
                public bool bRestoreWindowSize {
                    get {
                        return m_pstWindow.bRestoreWindowSize;
                    }
                    set {
                        m_pstWindow.bRestoreWindowSize = value;
                    }
                }

                public FormWindowState eWindowState {
                    get { return m_pstWindow.eWindowState; }
                    set { m_pstWindow.eWindowState = value; }
                }

                public Rectangle stWindowBounds {
                    get { return m_pstWindow.stWindowBounds; }
                    set { m_pstWindow.stWindowBounds = value; }
                }

                public Rectangle stWindowRestoreBounds {
                    get { return m_pstWindow.stWindowRestoreBounds; }
                    set { m_pstWindow.stWindowRestoreBounds = value; }
                }


                /// <summary>
                /// Null keeps the current window settings.
                /// </summary>
                public bool Update(STConfig.STView.STWindow pstWindow) {
                    // Rebinding is the whole effect: no window is moved or resized here, and the
                    // result is always true.
                    bool bFlag = true;

                    if(pstWindow != null) {
                        m_pstWindow = pstWindow;
                    }

                    return bFlag;
                }

                /// <summary>
                /// Returns true and leaves the bound branch unchanged.
                /// </summary>
                public bool Update() {
                    bool bFlag = true;

                    return bFlag;
                }
            }
      }
    }
}
