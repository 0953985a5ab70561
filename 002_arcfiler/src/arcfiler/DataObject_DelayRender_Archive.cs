/*
 * Defers extraction of chosen archive entries until the drop data is rendered: the constructor
 * stores the driver, the entry list and the target directory, and OnRender passes them to the
 * archive driver's Extract.
 */
using System;
using flib_cli;

namespace arcfiler
{
    /// <summary>
    /// 書庫内から他のウィンドウにドロップされた時の処理クラス。
    /// </summary>
    public class DataObject_DelayRender_Archive : DataObject_DelayRender
    {
        /// <summary>
        /// CForm_FilerMain_Driverクラスの参照。
        /// </summary>
        protected CForm_FilerMain_Driver m_pcDriver;

        /// <summary>
        /// 解凍するファイルの一覧。
        /// </summary>
        protected string[] m_strExtractFiles;

        /// <summary>
        /// 解凍するディレクトリ。
        /// </summary>
        protected string m_strExtractDirectory;


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DataObject_DelayRender_Archive(
                string format, Object data,
                CForm_FilerMain_Driver pcDriver,
                string[] strExtractFiles,
                string strExtractDirectory)
            : base(format, data)
        {
            // These fields are set only here and are read only by OnRender.
            m_pcDriver          = pcDriver;
            m_strExtractFiles   = strExtractFiles;
            m_strExtractDirectory = strExtractDirectory;
        }


        /// <summary>
        /// 描画処理。
        /// </summary>
        protected override void OnRender()
        {
            // The list and directory are passed without checks, so null or empty values reach
            // Extract as the caller gave them; the two true flags are fixed for every drop.
            m_pcDriver.pcArchive_Driver.Extract(
                m_strExtractFiles, m_strExtractDirectory,
                true, true);
        }
    }
}
