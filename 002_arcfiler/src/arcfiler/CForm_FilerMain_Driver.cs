/*
 * Drives the archive filer's main window. It holds the form's controls, a CConfig and a
 * CArchive_Driver, and turns menu, tree, list and drag actions into calls on the archive driver.
 * Opening runs on a BackgroundWorker: a File_Open method switches the UI to progress mode, DoWork
 * calls the driver's Open, ProgressChanged moves the progress bar, and RunWorkerCompleted rebuilds
 * the tree and restores the UI. Extracting, opening in a viewer and dragging out all follow one
 * pattern: map '/'-separated archive paths into a driver-named temp directory, check them with
 * IsPathInDirectory, then extract, move or launch.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

using ARCHIVE_PROPERTY = flib_cli.NArchive.ARCHIVE_PROPERTY;
using ARCHIVE_FILE = flib_cli.NArchive.ARCHIVE_FILE;

namespace arcfiler
{
    /// <summary>
    /// Every control is handed in by the form. Menu, toolbar and context menu items are then found
    /// by their Name strings, so those strings must match the designer's names, because the
    /// ToolStripItemCollection indexer returns null for an unknown name.
    /// </summary>
    public class CForm_FilerMain_Driver : IDisposable
    {
        private const Boolean                       D_TRUE = true;
        private const Boolean                       D_FALSE = false;
        /// <summary>
        /// Zero is what CompareTo and String.Compare return for equal strings, and each string test
        /// in this class compares against it.
        /// </summary>
        private const Int32                         D_NULL_I = 0;

        //----------------------------------------------
        // FIELD
        //----------------------------------------------

        private Boolean                             m_bFileOpenMode;
        /// <summary>
        /// Set to false before each drag begins. DoDragDrop_QueryContinueDrag then sets it to true
        /// while the cursor is outside the main window and back to false while it is inside.
        /// </summary>
        private Boolean                             m_bDropExtern;

        private Boolean                             m_bPermitExtract;
        /// <summary>
        /// Mirrors the last value given to UI_Update_EditArchive, which also sets the Save items;
        /// it is false after construction and after every open ends.
        /// </summary>
        private Boolean                             m_bEditArchive;

        /// <summary>
        /// Running count of selected list items and the sum of their original sizes. Both are
        /// zeroed when the list is refilled and moved up or down by one item per selection event.
        /// </summary>
        private Int32                               m_nSelectedItemCount;
        private Int64                               m_llSelectedItemFileSize;

        private CConfig                             m_pcConfig;
        /// <summary>
        /// Owns the open archive; its strFileName, properties, directory tree, file lists, temp
        /// directory names and Extract are what every operation here builds on.
        /// </summary>
        private CArchive_Driver                     m_pcArchive_Driver;

        private Form                                m_frmWindow;
        private TreeView                            m_frmTreeView;
        private ListView                            m_frmListView;
        private Label                               m_frmListLabel;

        private MenuStrip                           m_frmMenuStrip;
        private ToolStrip                           m_frmToolStrip;
        private StatusStrip                         m_frmStatusStrip;

        /// <summary>
        /// The three labels are shown in normal mode and the bar in progress mode, but
        /// UI_Update_StatusBar_ItemWidth sets widths by index, so strip Items 0 to 3 must be these
        /// four in this order.
        /// </summary>
        private ToolStripStatusLabel                m_frmStatusLabel_Select;
        private ToolStripStatusLabel                m_frmStatusLabel_Directory;
        private ToolStripStatusLabel                m_frmStatusLabel_Archive;
        private ToolStripProgressBar                m_frmStatusProgressBar;

        private ContextMenuStrip                    m_frmTreeView_ContextMenuStrip;
        private ContextMenuStrip                    m_frmListView_ContextMenuStrip;

        /// <summary>
        /// One worker is reused for every open. RunWorkerAsync throws InvalidOperationException
        /// while the worker is still busy, and the menu and toolbar are disabled for as long as it
        /// runs.
        /// </summary>
        private BackgroundWorker                    m_cmBackgroundWorker;

        //----------------------------------------------
        // METHOD
        //----------------------------------------------

        public CForm_FilerMain_Driver(
            Form            frmWindow,
            TreeView        frmTreeView,
            ListView        frmListView,
            Label           frmListLabel,

            MenuStrip               frmMenuStrip,
            ToolStrip               frmToolStrip,
            StatusStrip             frmStatusStrip,

            ToolStripStatusLabel    frmStatusLabel_Select,
            ToolStripStatusLabel    frmStatusLabel_Directory,
            ToolStripStatusLabel    frmStatusLabel_Archive,
            ToolStripProgressBar    frmStatusProgressBar,

            ContextMenuStrip        frmTreeView_ContextMenuStrip,
            ContextMenuStrip        frmListView_ContextMenuStrip
            )
        {
            String strApplicationResourcePath;

            m_frmWindow = frmWindow;
            m_frmTreeView = frmTreeView;
            m_frmListView = frmListView;
            m_frmListLabel = frmListLabel;

            m_frmMenuStrip = frmMenuStrip;
            m_frmToolStrip = frmToolStrip;
            m_frmStatusStrip = frmStatusStrip;

            m_frmStatusLabel_Select = frmStatusLabel_Select;
            m_frmStatusLabel_Directory = frmStatusLabel_Directory;
            m_frmStatusLabel_Archive = frmStatusLabel_Archive;
            m_frmStatusProgressBar = frmStatusProgressBar;

            m_frmTreeView_ContextMenuStrip = frmTreeView_ContextMenuStrip;
            m_frmListView_ContextMenuStrip = frmListView_ContextMenuStrip;

            // DoWork runs on a pool thread. ProgressChanged and RunWorkerCompleted run through the
            // synchronization context captured by RunWorkerAsync, so on the UI thread when started
            // from it. WorkerReportsProgress must be true or ReportProgress throws.
            m_cmBackgroundWorker = new BackgroundWorker();
            m_cmBackgroundWorker.WorkerReportsProgress = D_TRUE;
            m_cmBackgroundWorker.DoWork += new DoWorkEventHandler(
                File_Open_DoWork);
            m_cmBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(
                File_Open_ProgressChanged);
            m_cmBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                File_Open_RunWorkerCompleted);

            m_bFileOpenMode = D_FALSE;
            m_bEditArchive = D_FALSE;

            // The driver receives the window right after it is built, before any open can start.
            m_pcArchive_Driver = new CArchive_Driver();
            m_pcArchive_Driver.frmWindow = m_frmWindow;

            // A failure to create the user directory is swallowed, so construction goes on and the
            // configuration load below runs whether or not the directory exists.
            strApplicationResourcePath = Module1.Get_UserDirectory();
            if (Directory.Exists(strApplicationResourcePath) == D_FALSE)
            {
                try
                {
                    Directory.CreateDirectory(strApplicationResourcePath);
                }
                catch (Exception)
                {
                }
            }

            // On a failed Load the window is closed, but the constructor still returns normally
            // and the driver keeps the CConfig whose Load failed.
            m_pcConfig = new CConfig(this);
            if (m_pcConfig.Load() == D_FALSE)
            {
                MessageBox.Show(
                    "致命的なエラーが発生しました。\nアプリケーションを終了します。",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                frmWindow.Close();
            }
        }

        /// <summary>
        /// The finalizer is the only caller of Dispose(false) in this class, so it is where the
        /// window geometry save below happens.
        /// </summary>
        ~CForm_FilerMain_Driver()
        {
            Dispose(D_FALSE);
        }

        /// <summary>
        /// Saves only when bDisposing is false; Dispose() passes true, so an explicit Dispose
        /// writes nothing.
        /// </summary>
        protected virtual void Dispose(Boolean bDisposing)
        {
            if (bDisposing == D_FALSE)
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// SuppressFinalize removes the finalizer, so after this call the configuration save in
        /// Dispose(false) never runs for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(D_TRUE);
            GC.SuppressFinalize(this);
        }

        public CArchive_Driver pcArchive_Driver
        {
            get
            {
                return m_pcArchive_Driver;
            }
        }

        //----------------------------------------------
        // メソッド
        //----------------------------------------------

        // 【private】後片付け
        private void RustManager()
        {
            return;
        }

        // 【private】ウィンドウ情報を設定に保存
        private void SaveConfig()
        {
            Rectangle                                   stWindowBounds;
            Rectangle                                   stWindowRestoreBounds;
            
            // Both Bounds and RestoreBounds are stored. While the window is maximized or
            // minimized, Bounds is not the normal rectangle but RestoreBounds is, and
            // RestoreWindow picks between the two by the saved WindowState.
            stWindowBounds  = m_frmWindow.Bounds;
            m_pcConfig.pcView.pcWindow.stWindowBounds = stWindowBounds;

            stWindowRestoreBounds = m_frmWindow.RestoreBounds;
            m_pcConfig.pcView.pcWindow.stWindowRestoreBounds = stWindowRestoreBounds;

            m_pcConfig.pcView.pcWindow.eWindowState = m_frmWindow.WindowState;

            m_pcConfig.Save();

            return;
        }

        // 【public】指定ファイルオープン
        public void File_Open(String strFileName)
        {
            // Progress mode is entered before the worker starts, so the menus and toolbar are
            // already off when DoWork runs; the file name travels as e.Argument.
            UI_Update_FileOpenMode_Start();
            m_cmBackgroundWorker.RunWorkerAsync(strFileName);
        }

        // 【public】コマンドライン引数で指定ファイルオープン
        public void File_Open_CommandArgs()
        {
            String[]    strArgs;
            String      strFilePath;

            // Element 0 is the program path, so element 1 is the first real argument. Only that
            // argument is used, and an empty one opens nothing.
            strArgs = Environment.GetCommandLineArgs();
            if (strArgs.Length > 1 && strArgs[1].Length > 0)
            {
                strFilePath = strArgs[1];
                UI_Update_FileOpenMode_Start();
                m_cmBackgroundWorker.RunWorkerAsync(strFilePath);
            }
        }

        // 【public】ダイアログ経由で指定ファイルオープン
        public void File_Open_OpenDialog()
        {
            String                                      strFilter;
            Int32                                       nIndex;
            ARCHIVE_PROPERTY[]                          stPropertys;
            OpenFileDialog                              pcDialog;
            String                                      strFilePath;
            String                                      strRuntimeArgs;

            strRuntimeArgs = null;
            // The filter has one Name(*ext)|*ext pair per archive property and ends with an
            // all-files pair. A property named ZIP with ext ".zip" adds "ZIP(*.zip)|*.zip|", so
            // strExt must carry its leading dot.
            strFilter = "";
            stPropertys = m_pcArchive_Driver.pstPropertys;
            nIndex = 0;
            // The do-while sits behind an if with the same test, so it acts as a plain while loop,
            // and an empty property array leaves only the all-files entry.
            if (nIndex < stPropertys.Length) do
            {
                ARCHIVE_PROPERTY stProperty = stPropertys[nIndex];
                String strExt = stProperty.strExt;

                strFilter += stProperty.strName +
                    "(*" + strExt + ")|" +
                    "*" + strExt + "|";

                ++nIndex;
            } while (nIndex < stPropertys.Length);

            strFilter += "全てのファイル(*.*)|*.*";

            pcDialog = new OpenFileDialog();
            pcDialog.Filter = strFilter;

            if (pcDialog.ShowDialog() == DialogResult.OK)
            {
                // With no archive loaded, the file opens in this window. Otherwise a second
                // process of this same executable is started with the path, leaving the loaded
                // archive in place.
                if (m_pcArchive_Driver.bFileOpened == D_FALSE)
                {
                    m_pcArchive_Driver.Close();

                    strFilePath = pcDialog.FileName;

                    UI_Update_FileOpenMode_Start();
                    m_cmBackgroundWorker.RunWorkerAsync(strFilePath);
                }
                else
                {
                    strFilePath = pcDialog.FileName;
                    // The path is wrapped in double quotes so that a path with spaces reaches the
                    // new process as one argument.
                    if (strFilePath != null)
                    {
                        String strQuoted = "\"";
                        strRuntimeArgs = strQuoted + strFilePath + strQuoted;
                    }

                    Process.Start(
                        Assembly.GetExecutingAssembly().Location,
                        strRuntimeArgs
                        );
                }
            }
        }

        // 【public】別ウィンドウで指定ファイルオープン
        public void File_Open_NewWindow(
            String  strOpenFileName,
            Boolean bAllowCurrentWindow
            )
        {
            String              strRuntimeArgs;
            String              strQuoted;

            strRuntimeArgs = null;
            // The current window is reused only when no archive is loaded and the caller allows
            // it. Every other case, including a null name, falls through to starting a new
            // process.
            if (strOpenFileName != null)
            {
                if (m_pcArchive_Driver.bFileOpened == D_FALSE && bAllowCurrentWindow == D_TRUE)
                {
                    m_pcArchive_Driver.Close();

                    UI_Update_FileOpenMode_Start();
                    m_cmBackgroundWorker.RunWorkerAsync(strOpenFileName);

                    return;
                }
            }

            // A null name leaves strRuntimeArgs null, so the new process starts with no arguments;
            // otherwise the path goes in quotes so it stays one argument.
            if (strOpenFileName != null)
            {
                strQuoted = "\"";
                strRuntimeArgs = strQuoted + strOpenFileName + strQuoted;
            }

            Process.Start(
                Assembly.GetExecutingAssembly().Location,
                strRuntimeArgs
                );
        }

        // 【public】複数ファイルNewWindow
        public void File_Open_NewWindows(String[] strOpenFileNames)
        {
            if (strOpenFileNames != null)
            {
                // Only the first name may open in this window; bAllowCurrentWindow turns false
                // after it, so each of the rest gets its own process. For three names with no
                // archive loaded, the first opens here and two processes start.
                Boolean bAllowCurrentWindow = D_TRUE;
                Int32 nIndex = 0;

                // An empty array passes the if and does nothing; a null array instead starts one
                // new process with no file.
                if (nIndex < strOpenFileNames.Length) do
                {
                    String strOpenFileName = strOpenFileNames[nIndex];
                    File_Open_NewWindow(strOpenFileName, bAllowCurrentWindow);
                    bAllowCurrentWindow = D_FALSE;

                    ++nIndex;
                } while (nIndex < strOpenFileNames.Length);
            }
            else
            {
                File_Open_NewWindow(null, D_FALSE);
            }
        }

        // 【private】ファイル展開用アプリケーションの起動
        private void File_Open_StartProcess(String strOpenFileName)
        {
            String strRuntimeArgs;
            String strQuoted;

            // Starts this executable again, with the path quoted as its one argument when a name
            // is given.
            strRuntimeArgs = null;
            if (strOpenFileName != null)
            {
                strQuoted = "\"";
                strRuntimeArgs = strQuoted + strOpenFileName + strQuoted;
            }

            Process.Start(
                Assembly.GetExecutingAssembly().Location,
                strRuntimeArgs
                );
        }

        // 【private】書庫ファイルオープン処理
        private void File_Open_DoWork(Object sender, DoWorkEventArgs e)
        {
            String strFileName;
            BackgroundWorker cmBkWorker;

            // Runs on a pool thread, not the UI thread. The worker goes to Open along with the
            // name, and ProgressChanged below handles whatever it reports.
            strFileName = (String)e.Argument;
            cmBkWorker = (BackgroundWorker)sender;

            // On failure, the message box appears from the worker thread with no owner. e.Cancel
            // is set so that the completed handler sees e.Cancelled and skips building the tree.
            if (m_pcArchive_Driver.Open(strFileName, cmBkWorker) == D_FALSE)
            {
                MessageBox.Show(
                    "このファイルは開くことが出来ません",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                e.Cancel = D_TRUE;
            }
        }

        // 【private】書庫ファイルオープン進捗が変更
        private void File_Open_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            Int32       nProgressPercent;

            // The percentage is clamped into 0 to 1000 before it reaches the bar: 1200 becomes
            // 1000 and -5 becomes 0. ProgressBar.Value throws for a value outside its Minimum to
            // Maximum range.
            nProgressPercent = e.ProgressPercentage;
            if (nProgressPercent > 1000)
            {
                nProgressPercent = 1000;
            }
            else if (nProgressPercent < 0)
            {
                nProgressPercent = 0;
            }

            m_frmStatusProgressBar.Value = nProgressPercent;
        }

        // 【private】書庫ファイルオープン完了
        private void File_Open_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            TreeNode                                    pcDirectoryNode_Root;
            TreeNode                                    pcDirectoryNode_AllFiles;
            TreeNode[]									pcDirectoryNodes_Root;

            pcDirectoryNode_Root = null;

            // The tree is cleared on both success and failure, so a failed open leaves it empty.
            m_frmTreeView.Nodes.Clear();

            if (e.Cancelled == D_FALSE)
            {
                // The first root is a pseudo-folder named "*", which UI_Update_FolderList
                // recognises and labels as all files. The second root is the archive's own tree
                // from Get_DirectoryTree.
                pcDirectoryNode_AllFiles = new TreeNode();
                pcDirectoryNode_AllFiles.Text = "[全てのファイル]";
                pcDirectoryNode_AllFiles.Name = "*";

                m_pcArchive_Driver.Get_DirectoryTree(ref pcDirectoryNode_Root);

                pcDirectoryNodes_Root = new TreeNode[2] { pcDirectoryNode_AllFiles, pcDirectoryNode_Root };
                m_frmTreeView.Nodes.AddRange(pcDirectoryNodes_Root);

                // Both choices come from the configuration: whether every node is expanded, and
                // which of the two roots starts out selected.
                if (m_pcConfig.pcGeneral.bExpandTreeNode == D_TRUE)
                {
                    m_frmTreeView.ExpandAll();
                }

                if (m_pcConfig.pcGeneral.bFirstFolderOfAllFiles == D_TRUE)
                {
                    m_frmTreeView.SelectedNode = pcDirectoryNode_AllFiles;
                }
                else
                {
                    m_frmTreeView.SelectedNode = pcDirectoryNode_Root;
                }

                m_frmWindow.Text = m_pcArchive_Driver.strFileName + " - " + "書庫ふぁいら";
            }

            // Progress mode always ends here, and success means the worker was not cancelled.
            UI_Update_FileOpenMode_End((e.Cancelled == D_FALSE) ? D_TRUE : D_FALSE);
        }

        // 【public】ファイルを閉じる
        public void File_Close()
        {
            m_pcArchive_Driver.Close();
        }

        // 【public】すべてを解凍する
        public Boolean Edit_Extract_All()
        {
            Int32                                       i;
            String                                      strArchiveTempDirectory;
            String                                      strArchiveTempDirectory_Stripped;
            String                                      strExtractDestinationFolder;

            String[]									strTargetListPaths;

            Boolean                                     bRet;

            strTargetListPaths = null;
            strExtractDestinationFolder = null;
            // The chosen folder comes back ending in a backslash. A cancelled dialog returns false
            // here, before anything is extracted.
            bRet = ExtractFolderBrowse(ref strExtractDestinationFolder);
            if (bRet == D_FALSE)
            {
                return D_FALSE;
            }

            // The driver's temp name is treated as ending in a separator. The stripped copy drops
            // that last character for the FileSystem calls, so "C:\T\a\" becomes "C:\T\a".
            strArchiveTempDirectory = m_pcArchive_Driver.Generate_ExtractTempDirectoryName();
            strArchiveTempDirectory_Stripped =
                strArchiveTempDirectory.Substring(0, strArchiveTempDirectory.Length - 1);

            // With the create-folder option, the archive's strFileName is appended straight after
            // the trailing backslash, so "D:\Out\" plus a name N gives "D:\Out\N" as the target
            // folder.
            if (m_pcConfig.pcExtract.bExtractAllFilesCreateFolder == D_TRUE)
            {
                strExtractDestinationFolder += m_pcArchive_Driver.strFileName;
            }

            // Lists every entry under the root "/", subfolders included, and extracts them all
            // into the temp directory before any move.
            m_pcArchive_Driver.Get_DirectoryFiles(
                "/",
                ref strTargetListPaths,
                D_TRUE
                );

            m_pcArchive_Driver.Extract(
                strTargetListPaths,
                strArchiveTempDirectory,
                D_TRUE,
                D_TRUE
                );

            try
            {
                // With a target folder, the whole temp directory is moved and renamed to it in one
                // call. AllDialogs shows the shell's progress and confirmations, and
                // ThrowException turns a user cancel into OperationCanceledException.
                if (m_pcConfig.pcExtract.bExtractAllFilesCreateFolder == D_TRUE)
                {
                    FileSystem.MoveDirectory(
                        strArchiveTempDirectory_Stripped,
                        strExtractDestinationFolder,
                        UIOption.AllDialogs,
                        UICancelOption.ThrowException
                        );
                }
                else
                {
                    String[]                            strTempFilePaths;
                    String                              strSrcFilePath, strDstFilePath;
                    String                              strFileName;

                    // Without the option, each top-level folder and then each top-level file of
                    // the temp directory is moved one by one into the chosen folder itself. The
                    // first failure or cancel stops the rest.
                    strTempFilePaths = Directory.GetDirectories(strArchiveTempDirectory_Stripped);
                    for (i = 0; i < strTempFilePaths.Length; ++i)
                    {
                        strFileName = Path.GetFileName(strTempFilePaths[i]);

                        strSrcFilePath = strArchiveTempDirectory_Stripped + @"\" + strFileName;
                        strDstFilePath = strExtractDestinationFolder + @"\" + strFileName;

                        FileSystem.MoveDirectory(
                            strSrcFilePath,
                            strDstFilePath,
                            UIOption.AllDialogs,
                            UICancelOption.ThrowException
                            );
                    }

                    strTempFilePaths = Directory.GetFiles(strArchiveTempDirectory_Stripped);
                    for (i = 0; i < strTempFilePaths.Length; ++i)
                    {
                        strFileName = Path.GetFileName(strTempFilePaths[i]);

                        strSrcFilePath = strArchiveTempDirectory_Stripped + @"\" + strFileName;
                        strDstFilePath = strExtractDestinationFolder + @"\" + strFileName;

                        FileSystem.MoveFile(
                            strSrcFilePath,
                            strDstFilePath,
                            UIOption.AllDialogs,
                            UICancelOption.ThrowException
                            );
                    }
                }
            }
            catch (OperationCanceledException ex)
            {
                MessageBox.Show(
                    "キャンセルしました\n\n■原因\n" + ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "ファイルの移動中にエラーが発生しました\n\n■原因\n" + ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // True means a folder was chosen, even when a move was cancelled or failed; false
            // comes only from the folder dialog.
            return D_TRUE;
        }

        // 【public】リストビューに表示するファイルを解凍する
        public Boolean Edit_Extract_ListView()
        {
            Int32                                       i, nSelectedCount;
            String[]                                    strOriginalFilePaths;
            String[]                                    strArchiveTempFilePaths;
            String[]                                    strExtractFilePaths;
            String                                      strArchiveTempDirectory;
            String                                      strArchiveTempDirectory_Stripped;
            String                                      strExtractTempFolderPath;

            // An empty selection is refused before the folder dialog opens.
            if (m_frmListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show(
                    "ファイルが選択されていません",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return D_FALSE;
            }

            strExtractTempFolderPath = null;
            if (ExtractFolderBrowse(ref strExtractTempFolderPath) == D_FALSE)
            {
                return D_FALSE;
            }

            // The three arrays are sized from the selection count and filled in the same order in
            // which the foreach below walks SelectedItems.
            strArchiveTempDirectory = m_pcArchive_Driver.Generate_ExtractTempDirectoryName();
            nSelectedCount = m_frmListView.SelectedItems.Count;

            strOriginalFilePaths = new String[nSelectedCount];
            strArchiveTempFilePaths = new String[nSelectedCount];
            strExtractFilePaths = new String[nSelectedCount];

            strArchiveTempDirectory_Stripped =
                strArchiveTempDirectory.Substring(0, strArchiveTempDirectory.Length - 1);

            i = 0;
            foreach (ListViewItem frmListViewItem in m_frmListView.SelectedItems)
            {
                String strOriginalFilePath = frmListViewItem.Name;

                strOriginalFilePaths[i] = strOriginalFilePath;

                // Each item's Name is its '/'-separated archive path. Appended to the stripped
                // temp name it gives the extracted file, so "/dir/f.txt" under "C:\T\a\" maps to
                // "C:\T\a\dir\f.txt".
                strArchiveTempFilePaths[i] = strArchiveTempDirectory_Stripped +
                    strOriginalFilePath.Replace('/', '\\');

                // The destination keeps only the part after the last '/', so folders are
                // flattened: "/dir/f.txt" goes to "D:\Out\f.txt". Two selected files with the same
                // name in different folders target the same path.
                strExtractFilePaths[i] = strExtractTempFolderPath +
                    strOriginalFilePath.Substring(strOriginalFilePath.LastIndexOf('/') + 1);

                ++i;
            }

            // All selected paths are extracted in one call before any move starts.
            m_pcArchive_Driver.Extract(
                strOriginalFilePaths, strArchiveTempDirectory, D_TRUE, D_TRUE);

            for (i = 0; i < nSelectedCount; ++i)
            {
                try
                {
                    // Each pair is checked before it is moved: the source must stay inside the
                    // temp directory and the target inside the chosen folder. A name with ".."
                    // segments that escapes either one raises IOException into the catch below.
                    if (IsPathInDirectory(strArchiveTempFilePaths[i], strArchiveTempDirectory) == D_FALSE)
                    {
                        throw new IOException("フォルダ外のパスです: " + strArchiveTempFilePaths[i]);
                    }
                    if (IsPathInDirectory(strExtractFilePaths[i], strExtractTempFolderPath) == D_FALSE)
                    {
                        throw new IOException("フォルダ外のパスです: " + strExtractFilePaths[i]);
                    }

                    FileSystem.MoveFile(
                        strArchiveTempFilePaths[i],
                        strExtractFilePaths[i],
                        UIOption.AllDialogs,
                        UICancelOption.ThrowException
                        );
                }
                catch (OperationCanceledException ex)
                {
                    MessageBox.Show(
                        "キャンセルしました\n\n■原因\n" + ex.Message,
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // Unlike Edit_Open, the first cancel or error ends the loop, leaving the later
                    // extracted files in the temp directory.
                    break;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                       "ファイルの移動中にエラーが発生しました\n\n■原因\n" + ex.Message,
                       "エラー",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                    break;
                }
            }

            // Returns true once a folder was chosen, whatever happened to the moves.
            return D_TRUE;
        }

        // 【public】指定Treeviewの配下にフォルダを解凍する
        public Boolean Edit_Extract_TreeView(
            Boolean bIncludeSubFolder
            )
        {
            String                                      strSelectedPath;
            String                                      strSelectedPath_Stripped;
            String                                      strSelectedFolderName;

            String                                      strArchiveTempDirectory;
            String                                      strArchiveTempDirectory_Stripped;
            
            String[]									strTargetListPaths;

            String                                      strExtractDestinationFolder;
            Int32                                       nIndex;

            Boolean                                     bRet;

            strSelectedFolderName = null;
            strTargetListPaths = null;

            strExtractDestinationFolder = null;
            // The folder dialog comes first, so it also opens when the selected node turns out to
            // have an empty name.
            bRet = ExtractFolderBrowse(ref strExtractDestinationFolder);
            if (bRet == D_FALSE)
            {
                return D_FALSE;
            }

            TreeNode frmSelectedNode =  m_frmTreeView.SelectedNode;

            strArchiveTempDirectory =
                m_pcArchive_Driver.Generate_ExtractTempDirectoryName();

            strSelectedPath = frmSelectedNode.Name;
            // Tree node names are folder paths ending in '/'. An empty name returns false, after
            // the dialog has already been shown.
            if (strSelectedPath.CompareTo("") == D_NULL_I)
            {
                return D_FALSE;
            }
            // The folder name is the last segment left after dropping the trailing '/':
            // "/docs/img/" gives "/docs/img", then "img".
            strSelectedFolderName = strSelectedPath.Substring(0, strSelectedPath.Length - 1);

            nIndex = strSelectedFolderName.LastIndexOf('/');
            if (nIndex >= 0)
            {
                strSelectedFolderName =
                    strSelectedFolderName.Substring(nIndex + 1);
            }
            else
            {
                // No '/' left means the root "/", whose trimmed form is empty; the archive's
                // strFileName then names the target folder.
                strSelectedFolderName = m_pcArchive_Driver.strFileName;
            }

            strArchiveTempDirectory_Stripped =
                strArchiveTempDirectory.Substring(0, strArchiveTempDirectory.Length - 1);

            // The selected path is mapped into the temp tree and its trailing separator is cut.
            // Under "C:\T\a\", "/docs/img/" becomes "C:\T\a\docs\img"; for the root "/" the result
            // is the temp directory itself.
            strArchiveTempDirectory_Stripped +=
                strSelectedPath.Replace('/', '\\');

            strSelectedPath_Stripped =
                strArchiveTempDirectory_Stripped.Substring(0, strArchiveTempDirectory_Stripped.Length - 1);

            // The chosen folder is kept before the name is appended, so that the target can be
            // checked against it; "D:\Out\" plus "img" gives "D:\Out\img".
            String strExtractBaseFolder = strExtractDestinationFolder;
            strExtractDestinationFolder += strSelectedFolderName;

            // The entry list to extract comes from Get_DirectoryFiles, with bIncludeSubFolder
            // passed through as its third argument; Edit_Extract_All calls it with true on "/".
            m_pcArchive_Driver.Get_DirectoryFiles(
                strSelectedPath,
                ref strTargetListPaths,
                bIncludeSubFolder == D_TRUE
                );

            m_pcArchive_Driver.Extract(
                strTargetListPaths, strArchiveTempDirectory, D_TRUE, D_TRUE);

            try
            {
                // The source must be inside the temp directory, and the root case passes because
                // the directory itself is accepted. The target must be inside the chosen folder.
                if (IsPathInDirectory(strSelectedPath_Stripped, strArchiveTempDirectory) == D_FALSE)
                {
                    throw new IOException("フォルダ外のパスです: " + strSelectedPath_Stripped);
                }
                if (IsPathInDirectory(strExtractDestinationFolder, strExtractBaseFolder) == D_FALSE)
                {
                    throw new IOException("フォルダ外のパスです: " + strExtractDestinationFolder);
                }

                // The whole extracted folder moves to the target in one call, with the shell's
                // dialogs shown.
                FileSystem.MoveDirectory(
                    strSelectedPath_Stripped,
                    strExtractDestinationFolder,
                    UIOption.AllDialogs
                    );
            }
            catch (OperationCanceledException ex)
            {
                MessageBox.Show(
                    "キャンセルしました\n\n■原因\n" + ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "ファイルの移動中にエラーが発生しました\n\n■原因\n" + ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // True once a folder was chosen and the node had a name, even if the move failed.
            return D_TRUE;
        }

        // 【public】リストビューに表示するファイルを開く
        public Boolean Edit_Open(STConfig.STOpen.VIEWERAPPLICATION pstViewerApplication)
        {
            Int32                                       i, nSelectedCount;
            String[]                                    strOriginalFilePaths;
            String[]                                    strArchiveTempFilePaths;
            String                                      strArchiveTempDirectory;

            // Opening needs no destination: the selection is extracted to a temp directory and
            // each file is launched from there.
            if (m_frmListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show(
                    "ファイルが選択されていません",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return D_FALSE;
            }

            strArchiveTempDirectory = m_pcArchive_Driver.Generate_ExtractTempDirectoryName();
            nSelectedCount = m_frmListView.SelectedItems.Count;

            strOriginalFilePaths = new string[nSelectedCount];
            strArchiveTempFilePaths = new string[nSelectedCount];

            string strArchiveTempDirectory_Stripped =
                strArchiveTempDirectory.Substring(0, strArchiveTempDirectory.Length - 1);

            for (i = 0; i < nSelectedCount; ++i) 
            {
                // Items are read by index here rather than by foreach. The mapping matches the
                // extract methods, with "/dir/f.txt" going to the stripped temp name plus
                // "\dir\f.txt".
                string strOriginalFilePath = m_frmListView.SelectedItems[i].Name;

                strOriginalFilePaths[i] = strOriginalFilePath;

                strArchiveTempFilePaths[i] = strArchiveTempDirectory_Stripped +
                    strOriginalFilePath.Replace('/', '\\');
            }

            m_pcArchive_Driver.Extract(
                strOriginalFilePaths, strArchiveTempDirectory, D_TRUE, D_TRUE);

            for (i = 0; i < nSelectedCount; ++i)
            {
                try
                {
                    // A path that leaves the temp directory is refused file by file; the catch
                    // below reports it and moves on to the next file.
                    if (IsPathInDirectory(strArchiveTempFilePaths[i], strArchiveTempDirectory) == D_FALSE)
                    {
                        throw new IOException("フォルダ外のパスです: " + strArchiveTempFilePaths[i]);
                    }

                    // With no viewer, Process.Start opens the file through the shell association.
                    // Otherwise the viewer executable gets the temp path as its argument, in
                    // quotes so that a path with spaces stays one argument. Either gets the full
                    // path in the platform's form, as the other program cannot read the '\'
                    // separators built here where they are not the platform's.
                    if (pstViewerApplication == null)
                    {
                        Process.Start(Path.GetFullPath(strArchiveTempFilePaths[i]));
                    }
                    else
                    {
                        Process.Start(
                            pstViewerApplication.strFilePath, 
                            "\"" + Path.GetFullPath(strArchiveTempFilePaths[i]) + "\"");
                    }
                }
                catch (Exception ex)
                {
                    // Errors do not stop the loop: each file that cannot be started gets its own
                    // message box.
                    MessageBox.Show(
                        "ファイルを開くことができません\n\n■原因\n" + ex.Message,
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            return D_TRUE;
        }

        // 【public】開くメニューがクリックされたら(サブメニューにシグナル送信)
        public void Edit_Open_Click_EventHandler(Object sender, EventArgs e)
        {
            // Guards the selection, then works out which viewer the click means and hands it to
            // Edit_Open.
            if (m_frmListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show(
                    "ファイルが選択されていません",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            else if (m_frmListView.SelectedItems.Count > 1)
            {
                // Opening several files asks first, with No as the default button, so pressing
                // Enter cancels.
                if (MessageBox.Show(
                    "複数のファイルを1度に開いた場合、パソコンの動作が遅くなる可能性があります\n処理を続行しますか？",
                    "警告",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2
                    ) == DialogResult.No)
                {
                    return;
                }
            }

            STConfig.STOpen.VIEWERAPPLICATION pstViewerApplication = null;
            // The sender's type must be exactly ToolStripMenuItem; such items carry their viewer
            // in Tag, as set by UI_Update_ViewerApplications, and one with a null Tag yields null.
            // Any other sender, such as a toolbar split button, falls back to the first configured
            // viewer.
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                pstViewerApplication = (STConfig.STOpen.VIEWERAPPLICATION)((ToolStripItem)sender).Tag;
            }
            else
            {
                if (m_pcConfig.pcOpen.stViewerApplications.Length > 0)
                {
                    pstViewerApplication = m_pcConfig.pcOpen.stViewerApplications[0];
                }
            }

            // A viewer path of exactly "RELATE:" becomes null, which Edit_Open treats as opening
            // through the shell's file association. The same happens when no viewer is configured
            // at all.
            if (pstViewerApplication != null &&
                pstViewerApplication.strFilePath.CompareTo("RELATE:") == D_NULL_I)
            {
                pstViewerApplication = null;
            }

            Edit_Open(pstViewerApplication);
        }

        // 【public】DoDragDrop リストビューから、実行
        public DragDropEffects DoDragDrop_ListView(Object sender)
        {
            String                                      strDragTempDirectory;
            String                                      strDragTempDirectory_Stripped;
            DataObject_DelayRender_Archive              pcDataObject;
            Int32										nIndex;

            DragDropEffects                             rDropEffect;

            // This method extracts nothing; it only builds the temp-side paths and the archive
            // paths that go to the data object.
            strDragTempDirectory = m_pcArchive_Driver.Generate_ExtractTempDirectoryName();

            strDragTempDirectory_Stripped =
                strDragTempDirectory.Substring(0, strDragTempDirectory.Length - 1);

            ListView.SelectedListViewItemCollection pcSelectedItems = m_frmListView.SelectedItems;

            String[]									strArchiveTempFilePaths = new String[pcSelectedItems.Count];
            String[]									strOriginalFilePaths = new String[pcSelectedItems.Count];

            nIndex = 0;
            foreach (ListViewItem frmListViewItem in pcSelectedItems)
            {
                String strOriginalFilePath = frmListViewItem.Name;

                // Each item maps as in the extract methods. A single path that would leave the
                // temp directory cancels the whole drag with None before it starts.
                strArchiveTempFilePaths[nIndex] = strDragTempDirectory_Stripped +
                    strOriginalFilePath.Replace('/', '\\');

                if (IsPathInDirectory(strArchiveTempFilePaths[nIndex], strDragTempDirectory) == D_FALSE)
                {
                    return DragDropEffects.None;
                }

                strOriginalFilePaths[nIndex] = strOriginalFilePath;

                ++nIndex;
            }

            // FileDrop advertises the temp-side paths, while the archive paths and the temp
            // directory go along for the data object's own use.
            pcDataObject = new DataObject_DelayRender_Archive(
                DataFormats.FileDrop, strArchiveTempFilePaths, this, strOriginalFilePaths, strDragTempDirectory);

            // The flag is reset before the drag, so DoDragDrop_QueryContinueDrag starts from
            // inside. DoDragDrop returns only when the drag ends, and only Copy is offered.
            m_bDropExtern = D_FALSE;
            rDropEffect = m_frmListView.DoDragDrop(pcDataObject, DragDropEffects.Copy);

            // The data object is disposed as soon as the drag has finished.
            pcDataObject.Dispose();

            return rDropEffect;
        }

        // 【public】DoDragDrop ツリービューから、実行
        public DragDropEffects DoDragDrop_TreeView(
            Object      sender,
            TreeNode    frmTreeNode
           )
        {
            String                                      strDragTempDirectory;
            String                                      strDragTempDirectory_Stripped;
            DataObject_DelayRender_Archive              pcDataObject;

            String[]                                    strArchiveTempFilePaths;
            String[]                                    strOriginalFilePaths;

            String                                      strSelectedPath;

            DragDropEffects                             rDropEffect;

            strDragTempDirectory = m_pcArchive_Driver.Generate_ExtractTempDirectoryName();

            strDragTempDirectory_Stripped =
                strDragTempDirectory.Substring(0, strDragTempDirectory.Length - 1);

            // A tree drag offers one path: the node's folder in the temp tree, without its
            // trailing separator. "/docs/" under "C:\T\a\" gives "C:\T\a\docs".
            strArchiveTempFilePaths = new String[1];
            strDragTempDirectory_Stripped +=
                frmTreeNode.Name.Replace('/', '\\');

            strArchiveTempFilePaths[0] =
                strDragTempDirectory_Stripped.Substring(0, strDragTempDirectory_Stripped.Length - 1);

            // The containment check comes before the empty-name check. An empty name already fails
            // it, since cutting one character from the stripped temp name leaves its parent.
            if (IsPathInDirectory(strArchiveTempFilePaths[0], strDragTempDirectory) == D_FALSE)
            {
                return DragDropEffects.None;
            }

            strOriginalFilePaths = new String[1];
            strSelectedPath = frmTreeNode.Name;
            if (strSelectedPath.CompareTo("") == D_NULL_I)
            {
                return DragDropEffects.None;
            }

            // The array made above is replaced through ref by the node's entry list, and the
            // configuration's drag-and-drop option is passed on for whether nested folders are
            // included.
            m_pcArchive_Driver.Get_DirectoryFiles(
                frmTreeNode.Name,
                ref strOriginalFilePaths, 
                m_pcConfig.pcExtract.bTreeViewDragAndDropIncludeSubFolder);

            pcDataObject = new DataObject_DelayRender_Archive(
                DataFormats.FileDrop, strArchiveTempFilePaths, this, strOriginalFilePaths, strDragTempDirectory);

            m_bDropExtern = D_FALSE;
            rDropEffect = m_frmTreeView.DoDragDrop(pcDataObject, DragDropEffects.Copy);

            pcDataObject.Dispose();

            return rDropEffect;
        }

        // 【public】QueryContinueDrag DropExternを更新
        public void DoDragDrop_QueryContinueDrag(
            Form frmMain,
            QueryContinueDragEventArgs e)
        {
            // For a top-level form, Bounds is in screen coordinates, like Cursor.Position. The
            // edges count as inside, so the flag is true only while the cursor is beyond the
            // window's rectangle.
            if (Cursor.Position.X >= frmMain.Bounds.Left &&
                Cursor.Position.X <= frmMain.Bounds.Right &&
                Cursor.Position.Y >= frmMain.Bounds.Top &&
                Cursor.Position.Y <= frmMain.Bounds.Bottom)
            {
                m_bDropExtern = D_FALSE;
            }
            else
            {
                m_bDropExtern = D_TRUE;
            }
        }

        // 【public】UI更新 メニューバー項目状態変更 (進捗モードに)
        public void UI_Update_FileOpenMode_Start()
        {
            // メニューバーの無効化
            m_frmMenuStrip.Enabled = D_FALSE;
            // The menu and toolbar are disabled as a whole and also item by item. End re-enables
            // the strips but turns back on only the extract, select-all and open items, so add,
            // rename, delete and check stay off after an open.
            m_frmToolStrip.Enabled = D_FALSE;

            // アーカイブの解凍状態
            m_frmToolStrip.Items["frmToolBar_Edit_Arc_Thaw"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Arc_Thaw"].Enabled = D_FALSE;

            // アーカイブの編集
            m_frmToolStrip.Items["frmToolBar_Edit_Arc_Add"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Arc_Add"].Enabled = D_FALSE;

            // Dropping onto the views is refused while an archive loads; End does not turn
            // AllowDrop or LabelEdit back on.
            m_frmTreeView.AllowDrop = D_FALSE;
            m_frmListView.AllowDrop = D_FALSE;

            // 全てのファイルを選択
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_SelectAll"].Enabled = D_FALSE;

            // ファイルの解凍
            m_frmToolStrip.Items["frmToolBar_Edit_Select_Thaw"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Select_Thaw"].Enabled = D_FALSE;

            m_frmTreeView_ContextMenuStrip.Items["frmTreeView_Menu_Select_Thaw_Include_SubFolder"].Enabled = D_FALSE;
            m_frmTreeView_ContextMenuStrip.Items["frmTreeView_Menu_Select_Thaw_Only_CurrentFolder"].Enabled = D_FALSE;

            m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Thaw"].Enabled = D_FALSE;

            // ファイルを開く
            m_frmToolStrip.Items["frmToolBar_Edit_Select_Open"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Select_Open"].Enabled = D_FALSE;
            m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Open"].Enabled = D_FALSE;

            // ファイルの名前を変更
            m_frmToolStrip.Items["frmToolBar_Edit_Select_Rename"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Select_Rename"].Enabled = D_FALSE;

            m_frmTreeView_ContextMenuStrip.Items["frmTreeView_Menu_Select_Rename"].Enabled = D_FALSE;
            m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Rename"].Enabled = D_FALSE;

            m_frmTreeView.LabelEdit = D_FALSE;
            m_frmListView.LabelEdit = D_FALSE;

            // ファイルを削除
            m_frmToolStrip.Items["frmToolBar_Edit_Select_Delete"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Select_Delete"].Enabled = D_FALSE;

            m_frmTreeView_ContextMenuStrip.Items["frmTreeView_Menu_Select_Delete"].Enabled = D_FALSE;
            m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Delete"].Enabled = D_FALSE;

            // 点検
            m_frmToolStrip.Items["frmToolBar_Edit_Arc_Check"].Enabled = D_FALSE;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Arc_Check"].Enabled = D_FALSE;

            // The mode flag must be set before the status bar update, which reads it to choose
            // between the labels and the progress bar.
            m_bFileOpenMode = D_TRUE;
            UI_Update_FileOpenMode_StatusBar();

            return;
        }

        // 【public】UI更新 メニューバー項目状態変更 (進捗モードから)
        public void UI_Update_FileOpenMode_End(Boolean bFileOpenSuccess)
        {
            // Runs after both success and failure; on failure the individual items stay as Start
            // left them, disabled.
            m_frmToolStrip.Enabled = D_TRUE;
            m_frmMenuStrip.Enabled = D_TRUE;

            if (bFileOpenSuccess == D_TRUE)
            {
                // On success, each extract and open item follows the archive format's bExtract
                // flag, while select-all is always enabled.
                ARCHIVE_PROPERTY stProperty = m_pcArchive_Driver.pstProperty;

                // アーカイブの解凍状態
                m_frmToolStrip.Items["frmToolBar_Edit_Arc_Thaw"].Enabled = stProperty.bExtract;
                ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                    DropDownItems["frmMenu_Edit_Arc_Thaw"].Enabled = stProperty.bExtract;

                // 全てのファイルを選択
                ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                    DropDownItems["frmMenu_Edit_SelectAll"].Enabled = D_TRUE;

                // ファイルの解凍
                m_frmToolStrip.Items["frmToolBar_Edit_Select_Thaw"].Enabled = stProperty.bExtract;
                ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                    DropDownItems["frmMenu_Edit_Select_Thaw"].Enabled = stProperty.bExtract;

                m_frmTreeView_ContextMenuStrip.Items["frmTreeView_Menu_Select_Thaw_Include_SubFolder"].Enabled = stProperty.bExtract;
                m_frmTreeView_ContextMenuStrip.Items["frmTreeView_Menu_Select_Thaw_Only_CurrentFolder"].Enabled = stProperty.bExtract;

                m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Thaw"].Enabled = stProperty.bExtract;

                // ファイルを開く
                m_frmToolStrip.Items["frmToolBar_Edit_Select_Open"].Enabled = stProperty.bExtract;
                ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_Edit"]).
                    DropDownItems["frmMenu_Edit_Select_Open"].Enabled = stProperty.bExtract;
                m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Open"].Enabled = stProperty.bExtract;
            }

            m_bFileOpenMode = D_FALSE;
            UI_Update_FileOpenMode_StatusBar();

            // Any open, successful or not, leaves the archive unedited and Save disabled.
            UI_Update_EditArchive(D_FALSE);

            return;
        }

        // 【public】ステータスバー更新・スイッチ切り替え 
        //          (進捗用UIからクリック動作用UIに切り替える、等の設定を行います)
        public void UI_Update_FileOpenMode_StatusBar()
        {
            // Normal mode shows the three labels and hides the bar. Progress mode does the reverse
            // and resets the bar to 0, so a new open starts from empty.
            if (m_bFileOpenMode == D_FALSE)
            {
                m_frmStatusLabel_Select.Visible = D_TRUE;
                m_frmStatusLabel_Directory.Visible = D_TRUE;
                m_frmStatusLabel_Archive.Visible = D_TRUE;

                m_frmStatusProgressBar.Visible = D_FALSE;
            }
            else
            {
                m_frmStatusLabel_Select.Visible = D_FALSE;
                m_frmStatusLabel_Directory.Visible = D_FALSE;
                m_frmStatusLabel_Archive.Visible = D_FALSE;

                m_frmStatusProgressBar.Visible = D_TRUE;
                m_frmStatusProgressBar.Value = 0;
            }

            UI_Update_StatusBar_ItemWidth();

            return;
        }

        // 【public】UI更新 ステータスバーの項目の幅の更新
        public void UI_Update_StatusBar_ItemWidth()
        {
            Int32       nBarWidth;

            // 20 pixels are held back from the strip's width and the rest is shared out by index.
            // In progress mode it all goes to item 3; otherwise items 0 to 2 get 26, 28 and 46
            // percent.
            nBarWidth = m_frmStatusStrip.Width - 20;

            if (m_bFileOpenMode == D_TRUE)
            {
                m_frmStatusStrip.Items[0].Width = 0;
                m_frmStatusStrip.Items[1].Width = 0;
                m_frmStatusStrip.Items[2].Width = 0;
                m_frmStatusStrip.Items[3].Width = nBarWidth;
            }
            else
            {
                // Integer division truncates each share: an 820-pixel strip gives 800, split into
                // 208, 224 and 368; other widths can leave a pixel or two unused.
                m_frmStatusStrip.Items[0].Width = nBarWidth * 26 / 100;
                m_frmStatusStrip.Items[1].Width = nBarWidth * 28 / 100;
                m_frmStatusStrip.Items[2].Width = nBarWidth * 46 / 100;
                m_frmStatusStrip.Items[3].Width = 0;
            }

            return;
        }

        // 【public】UI更新 書庫の編集状態 (保存項目の有効・無効)
        public void UI_Update_EditArchive(Boolean bEdit)
        {
            // The field and both Save items, the toolbar button and the File menu entry, always
            // change together.
            m_bEditArchive = bEdit;
            m_frmToolStrip.Items["frmToolBar_File_Save"].Enabled = bEdit;
            ((ToolStripMenuItem)m_frmMenuStrip.Items["frmMenu_File"]).
                DropDownItems["frmMenu_File_Save"].Enabled = bEdit;

            return;
        }

        // 【public】リストビューの更新
        public void UI_Update_FolderList(TreeViewEventArgs e)
        {
            String                                      strSelectedPath;
            Int32                                       nFileCount;
            Int64                                       nFileSize, nFileSize_All;
            ListViewItem[]                              pcItems;
            ImageList                                   pcImageList;

            pcItems = null;
            pcImageList = null;
            nFileCount = 0;
            nFileSize = 0;
            nFileSize_All = 0;

            strSelectedPath = e.Node.Name;
            // The node name picks the label: "*" is the all-files pseudo-folder, "/" is the
            // archive root, and anything else is shown as the path itself.
            if (strSelectedPath.CompareTo("*") == D_NULL_I)
            {
                m_frmListLabel.Text = "選択フォルダ  " + "[全てのファイル]";
            }
            else if (strSelectedPath.CompareTo("/") == D_NULL_I)
            {
                m_frmListLabel.Text = "選択フォルダ  " + "[ルート]";
            } else 
            {
                m_frmListLabel.Text = "選択フォルダ  " + strSelectedPath;
            }

            // The driver fills in the items, their small image list, and the folder's file count
            // and size by ref. The image list is set on the view before the items are added.
            m_pcArchive_Driver.Get_FileListViewItems(
                strSelectedPath,
                ref pcItems,
                ref pcImageList,

                ref nFileCount,
                ref nFileSize,

                ref nFileSize_All
                );

            m_frmListView.SmallImageList = pcImageList;
            m_frmListView.Items.Clear();
            m_frmListView.Items.AddRange(pcItems);

            // Selection totals restart at zero once the list is replaced, whatever selection
            // events fired while it was cleared and refilled, and the first label shows 0 to
            // match.
            m_nSelectedItemCount = 0;
            m_llSelectedItemFileSize = 0;

            m_frmStatusStrip.Items[0].Text = 
                String.Format("選択 {0:n0} file, {1:n0} byte",
                0, 0);

            m_frmStatusStrip.Items[1].Text =
                String.Format("フォルダ {0:n0} file, {1:n0} byte",
                nFileCount, nFileSize);

            // The archive label uses the driver's totals rather than this folder's. dAvgRatio is
            // multiplied by 100, so 0.4567 shows as 45.67 %, and n0 groups digits by the current
            // culture.
            m_frmStatusStrip.Items[2].Text =
                String.Format("圧縮後/圧縮前 {0:n0} / {1:n0} byte, 圧縮率 {2:n2} %",
                m_pcArchive_Driver.llCompressFileSize, m_pcArchive_Driver.llExtractFileSize, m_pcArchive_Driver.dAvgRatio*100);
        }

        // 【public】リストビューの選択変更
        public void UI_Update_SelectItemStatus(
            ListViewItem frmListViewItem,
            Boolean bIsSelected
            )
        {
            // The item's Tag must be the entry's ARCHIVE_FILE or the cast throws. The totals stay
            // right only if every selection is matched by one deselection event for the same item.
            ARCHIVE_FILE stFile = (ARCHIVE_FILE)frmListViewItem.Tag;

            if (bIsSelected == D_TRUE)
            {
                m_nSelectedItemCount++;
                m_llSelectedItemFileSize += stFile.nOriginalSize;
            }
            else
            {
                m_nSelectedItemCount--;
                m_llSelectedItemFileSize -= stFile.nOriginalSize;
            }

            m_frmStatusStrip.Items[0].Text =
                String.Format("選択 {0:n0} file, {1:n0} byte",
                m_nSelectedItemCount, m_llSelectedItemFileSize);
        }

        // 【public】開くメニューの動的な更新
        public void UI_Update_ViewerApplications(STConfig.STOpen.VIEWERAPPLICATION[] pstViewerApplications)
        {
            ToolStripMenuItem pcMenuItem_EditFile_Open;
            // The three Open dropdowns (menu bar, toolbar split button and list context menu) are
            // emptied and rebuilt from the array in the same order.
            pcMenuItem_EditFile_Open =
                (ToolStripMenuItem)((ToolStripMenuItem)
                m_frmMenuStrip.Items["frmMenu_Edit"]).
                DropDownItems["frmMenu_Edit_Select_Open"];
            pcMenuItem_EditFile_Open.DropDownItems.Clear();

            ToolStripSplitButton pcMenuItem_EditFile;
            pcMenuItem_EditFile =
                ((ToolStripSplitButton)
                m_frmToolStrip.Items["frmToolBar_Edit_Select_Open"]);
            pcMenuItem_EditFile.DropDownItems.Clear();

            ToolStripMenuItem pcMenuItem_ContextMenu_Open;
            pcMenuItem_ContextMenu_Open =
                ((ToolStripMenuItem)m_frmListView_ContextMenuStrip.Items["frmListView_Menu_Select_Open"]);
            pcMenuItem_ContextMenu_Open.DropDownItems.Clear();

            System.Drawing.Image pcImage = null;

            Int32 nIndex = 0;
            // The do-while is guarded again, so an empty array leaves all three dropdowns empty.
            if (nIndex < pstViewerApplications.Length) do
            {
                // 番号による変化
                String strSubscript = "_" + nIndex;
                // Each entry gets index-suffixed names and a mnemonic on its index. Entry 0 named
                // View becomes "View(&0)", and from 10 on only the first digit is underlined.
                String strText = pstViewerApplications[nIndex].strName + "(&" + nIndex + ")";

                flib_cli.CIcon pcIcon = new flib_cli.CIcon();
                // The icon comes from index 0 of the viewer's file. SmallIcon is turned into a new
                // Bitmap before DestroyIcon, so the image outlives the icon. A failed or missing
                // icon resets pcImage to null, so the entry has no image rather than the previous
                // one's.
                if (pcIcon.ExtractIcon(pstViewerApplications[nIndex].strFilePath, 0) == D_TRUE)
                {
                    Icon pcSmallIcon = pcIcon.SmallIcon;
                    pcImage = null;
                    if(pcSmallIcon != null)
                    {
                        pcImage = pcSmallIcon.ToBitmap();
                    }

                    pcIcon.DestroyIcon();
                }
                else
                {
                    pcImage = null;
                }

                pcIcon.Dispose();

                // メニューバー項目
                ToolStripMenuItem frmMenuItem_EditFile_Open = 
                    new ToolStripMenuItem();
                frmMenuItem_EditFile_Open.Name = pcMenuItem_EditFile_Open.Name + strSubscript;
                frmMenuItem_EditFile_Open.Text = strText;
                frmMenuItem_EditFile_Open.Image = pcImage;
                frmMenuItem_EditFile_Open.Click += new EventHandler(Edit_Open_Click_EventHandler);
                // One Bitmap serves all three items of an entry, and each item's Tag holds the
                // viewer that Edit_Open_Click_EventHandler reads back.
                frmMenuItem_EditFile_Open.Tag = pstViewerApplications[nIndex];

                pcMenuItem_EditFile_Open.
                    DropDownItems.Add(frmMenuItem_EditFile_Open);

                // ツールバー項目
                ToolStripMenuItem frmMenuItem_EditFile_Ext = 
                    new ToolStripMenuItem();
                frmMenuItem_EditFile_Ext.Name = pcMenuItem_EditFile.Name + strSubscript;
                frmMenuItem_EditFile_Ext.Text = strText;
                frmMenuItem_EditFile_Ext.Image = pcImage;
                frmMenuItem_EditFile_Ext.Tag = pstViewerApplications[nIndex];
                frmMenuItem_EditFile_Ext.Click += new EventHandler(Edit_Open_Click_EventHandler);

                pcMenuItem_EditFile.
                    DropDownItems.Add(frmMenuItem_EditFile_Ext);

                // コンテキストメニュー項目
                ToolStripMenuItem frmMenuItem_ContextMenu_Open =
                    new ToolStripMenuItem();
                frmMenuItem_ContextMenu_Open.Name = pcMenuItem_ContextMenu_Open.Name + strSubscript;
                frmMenuItem_ContextMenu_Open.Text = strText;
                frmMenuItem_ContextMenu_Open.Image = pcImage;
                frmMenuItem_ContextMenu_Open.Tag = pstViewerApplications[nIndex];
                frmMenuItem_ContextMenu_Open.Click += new EventHandler(Edit_Open_Click_EventHandler);

                pcMenuItem_ContextMenu_Open.
                    DropDownItems.Add(frmMenuItem_ContextMenu_Open);

                ++nIndex;
            } while (nIndex < pstViewerApplications.Length);
        }

        // 【public】オプション設定 ダイアログを作成
        public void ShowDialog_Config()
        {
            // The dialog edits stConfig, a separate STConfig built from the current one, and only
            // OK hands it to Update.
            STConfig stConfig = new STConfig(m_pcConfig.pstConfig);

            var pcDialog = new Form_Config(stConfig);
            if (pcDialog.ShowDialog(m_frmWindow) == DialogResult.OK)
            {
                // A failed Update shows a message and closes the window, yet Save still runs
                // afterwards.
                if (m_pcConfig.Update(stConfig) == D_FALSE)
                {
                    MessageBox.Show(
                        "致命的なエラーが発生しました。\nアプリケーションを終了します。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    m_frmWindow.Close();
                }

                m_pcConfig.Save();
            }

            pcDialog.Dispose();
        }

        // 【public】このアプリケーションについて ダイアログを作成
        public void ShowDialog_About()
        {
            Form_About pcDialog = new Form_About();
            pcDialog.ShowDialog(m_frmWindow);
            pcDialog.Dispose();
        }

        // 【public】ウィンドウの位置・大きさを復元
        public void RestoreWindow()
        {
            Rectangle stWindowBounds;

            // A window saved maximized or minimized is placed at its normal rectangle, the one
            // RestoreBounds kept.
            stWindowBounds = (m_pcConfig.pcView.pcWindow.eWindowState == FormWindowState.Normal) ?
                m_pcConfig.pcView.pcWindow.stWindowBounds : m_pcConfig.pcView.pcWindow.stWindowRestoreBounds;

            // Position and size are restored independently: each assignment keeps the part of
            // Bounds that the other option controls.
            if (m_pcConfig.pcView.pcWindow.bRestoreWindowPosition == D_TRUE)
            {
                m_frmWindow.Bounds = new Rectangle(stWindowBounds.Location, m_frmWindow.Bounds.Size);
            }

            if (m_pcConfig.pcView.pcWindow.bRestoreWindowSize == D_TRUE)
            {
                // The state is applied after the rectangle, so a window saved maximized is
                // maximized over the restored normal rectangle. Without the size option, the saved
                // state is not applied.
                m_frmWindow.Bounds = new Rectangle(m_frmWindow.Bounds.Location, stWindowBounds.Size);

                m_frmWindow.WindowState =
                    m_pcConfig.pcView.pcWindow.eWindowState;
            }

            return;
        }

        // 【protected】解凍先フォルダの選択
        protected Boolean ExtractFolderBrowse(ref String strSelectedPath)
        {
            FolderBrowserDialog frmFolderBrowser;

            frmFolderBrowser = new FolderBrowserDialog();
            frmFolderBrowser.Description = "解凍先のフォルダを指定してください。";
            frmFolderBrowser.RootFolder = Environment.SpecialFolder.Desktop;
            frmFolderBrowser.ShowNewFolderButton = D_TRUE;

            // When remembering is on, the dialog starts at the last chosen folder, and a new
            // choice is stored before the trailing backslash is added.
            if (m_pcConfig.pcExtract.bSaveSelectDirectory == D_TRUE && m_pcConfig.pcExtract.strSelectDirectory != null)
            {
                frmFolderBrowser.SelectedPath = m_pcConfig.pcExtract.strSelectDirectory;
            }

            if (frmFolderBrowser.ShowDialog(m_frmWindow) != DialogResult.OK)
            {
                return D_FALSE;
            }

            if (m_pcConfig.pcExtract.bSaveSelectDirectory == D_TRUE)
            {
                m_pcConfig.pcExtract.strSelectDirectory = frmFolderBrowser.SelectedPath;
            }

            // Callers append names directly and rely on this trailing backslash: choosing D:\Out
            // returns "D:\Out\".
            strSelectedPath = frmFolderBrowser.SelectedPath + '\\';
            return D_TRUE;
        }

        // 【private】パスが指定フォルダ内 (またはフォルダ自身) かを判定
        private static Boolean IsPathInDirectory(String strPath, String strDirectory)
        {
            String strFullPath;
            String strFullDirectory;

            try
            {
                // GetFullPath resolves ".." and relative parts before comparing, so "C:\T\a\..\x"
                // becomes "C:\T\x", which is not inside "C:\T\a". Trailing separators are trimmed,
                // so a directory compares equal with or without one.
                strFullPath = Path.GetFullPath(strPath).TrimEnd(Path.DirectorySeparatorChar);
                strFullDirectory = Path.GetFullPath(strDirectory).TrimEnd(Path.DirectorySeparatorChar);
            }
            catch (Exception)
            {
                // A path that GetFullPath rejects counts as outside, so callers refuse it.
                return D_FALSE;
            }

            // The directory itself counts as inside, which lets a move of the whole root pass.
            if (String.Compare(strFullPath, strFullDirectory, StringComparison.OrdinalIgnoreCase) == D_NULL_I)
            {
                return D_TRUE;
            }

            // GetFullPath gives the platform's separator, so that is what is trimmed and appended; the
            // appended separator stops sibling prefixes from matching. "C:\T\abc" is not inside
            // "C:\T\ab", but "C:\T\ab\x" is. The comparison ignores case, following Windows path rules.
            return strFullPath.StartsWith(strFullDirectory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
