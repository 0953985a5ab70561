// Stand-in for the native flib library's flib::CArchive_FileTree: the entries of an open archive
// sorted into folders, each file a node in unmanaged memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using flib.NArchive;

namespace flib
{
	/// <summary>
	/// Blittable; its managed state is kept behind a GCHandle. Folder paths look like "/a/b/", the
	/// root is "/".
	/// </summary>
	public unsafe struct CArchive_FileTree
	{
		private IntPtr m_hState;

		private class State
		{
			public readonly SortedSet<string> strDirectories = new SortedSet<string>(StringComparer.Ordinal);
			public readonly SortedDictionary<string, IntPtr> pstNodes = new SortedDictionary<string, IntPtr>(StringComparer.Ordinal);
		}

		private State state
		{
			get { return (State) GCHandle.FromIntPtr(this.m_hState).Target; }
		}

		public void Construct()
		{
			this.m_hState = GCHandle.ToIntPtr(GCHandle.Alloc(new State()));
		}

		public void Destroy()
		{
			foreach (IntPtr p in this.state.pstNodes.Values)
			{
				ARCHIVEFILETREE_NODE* pstNode = (ARCHIVEFILETREE_NODE*) p;
				pstNode->stFile.strFullPath.clear();
				pstNode->strFileName.clear();
				Marshal.FreeHGlobal(p);
			}
			this.state.pstNodes.Clear();
			this.state.strDirectories.Clear();
		}

		public void Uninitialize()
		{
			this.Destroy();
			GCHandle.FromIntPtr(this.m_hState).Free();
			this.m_hState = IntPtr.Zero;
		}

		/// <summary>
		/// Adds the folders on the entry's path; a file ("/a/b.txt", not ending in '/') also gets a
		/// node holding a copy of the entry.
		/// </summary>
		public void Add(ARCHIVE_FILE* pstFile)
		{
			State stState = this.state;
			string strFullPath = new string(pstFile->strFullPath.c_str());
			int nLast = strFullPath.LastIndexOf('/');
			for (int i = strFullPath.IndexOf('/', 1); 0 < i && i <= nLast; i = strFullPath.IndexOf('/', i + 1))
			{
				stState.strDirectories.Add(strFullPath.Substring(0, i + 1));
			}
			if (nLast == strFullPath.Length - 1 || stState.pstNodes.ContainsKey(strFullPath))
			{
				return;
			}
			ARCHIVEFILETREE_NODE* pstNode = (ARCHIVEFILETREE_NODE*) Marshal.AllocHGlobal(sizeof(ARCHIVEFILETREE_NODE));
			*pstNode = new ARCHIVEFILETREE_NODE();
			pstNode->stFile.Assign(*pstFile);
			pstNode->strFileName.assign(strFullPath.Substring(nLast + 1));
			stState.pstNodes.Add(strFullPath, (IntPtr) pstNode);
		}

		/// <summary>
		/// The folders directly under strPath, as full paths.
		/// </summary>
		public string[] GetDirectories(string strPath)
		{
			List<string> strDirectories = new List<string>();
			foreach (string strDirectory in this.state.strDirectories)
			{
				if (strDirectory.Length > strPath.Length && strDirectory.StartsWith(strPath, StringComparison.Ordinal) &&
					strDirectory.IndexOf('/', strPath.Length) == strDirectory.Length - 1)
				{
					strDirectories.Add(strDirectory);
				}
			}
			return strDirectories.ToArray();
		}

		/// <summary>
		/// The file nodes in strPath, and in its subfolders when bIncludeSubFolder is set.
		/// </summary>
		public ARCHIVEFILETREE_NODE*[] GetFiles(string strPath, bool bIncludeSubFolder)
		{
			List<IntPtr> pstFound = new List<IntPtr>();
			foreach (KeyValuePair<string, IntPtr> stNode in this.state.pstNodes)
			{
				if (stNode.Key.StartsWith(strPath, StringComparison.Ordinal) &&
					(bIncludeSubFolder || stNode.Key.IndexOf('/', strPath.Length) < 0))
				{
					pstFound.Add(stNode.Value);
				}
			}
			ARCHIVEFILETREE_NODE*[] pstNodes = new ARCHIVEFILETREE_NODE*[pstFound.Count];
			for (int i = 0; i < pstNodes.Length; i++)
			{
				pstNodes[i] = (ARCHIVEFILETREE_NODE*) pstFound[i];
			}
			return pstNodes;
		}
	}
}
