/*
 * Helpers for byte buffers and files: converting strings to bytes as UTF-8 or Base64, slicing and
 * joining arrays, and reading, writing, copying and listing files and folders. Array operations
 * wrap a fixed-size result array in a MemoryStream and fill it through wirteStream, whose writes
 * advance the stream position. File writes go through getWirteStream, which first builds the
 * folder chain with createDirectoryFromRoot and leaves closing the stream to the caller. Most
 * helpers return null or do nothing on a null or empty argument instead of throwing.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

namespace utillity
{
	public class StreamIO {

		/// <summary>
		/// Null or empty input gives null rather than an empty array or string, and the three
		/// converters below do the same.
		/// </summary>
		public static byte[] fureBufferFromString(string _str) {
			if (string.IsNullOrEmpty(_str))
				return null;
			return System.Text.Encoding.UTF8.GetBytes(_str);
		}
		
		public static string fureStringFromBuffer(byte[] _buffer) {
			if (_buffer == null || _buffer.Length == 0)
				return null;
			return System.Text.Encoding.UTF8.GetString(_buffer);
		}
		
		/// <summary>
		/// Base64 counterparts of the UTF-8 pair above. Text that is not valid Base64 throws
		/// FormatException.
		/// </summary>
		public static byte[] bufferFromString(string _str) {
			if (string.IsNullOrEmpty(_str))
				return null;
			return Convert.FromBase64String(_str);
		}
		
		public static string stringFromBuffer(byte[] _buffer) {
			if (_buffer == null || _buffer.Length == 0)
				return null;
			return Convert.ToBase64String(_buffer);
		}
		
		
		
		/// <summary>
		/// Joins _origin followed by _from. Both writes pass offset 0, and the second lands after
		/// the first because the stream position has moved, so {1,2} and {3} give {1,2,3}. If
		/// either array is null or empty, the result is null.
		/// </summary>
		public static byte[] addBuffer(byte[] _origin, byte[] _from) {
			if (_origin == null || _origin.Length == 0)
				return null;
			if (_from == null || _from.Length == 0)
				return null;

			byte [] _result_buffer = new byte[_origin.Length + _from.Length];
			
			MemoryStream _stream = new MemoryStream(_result_buffer);
			wirteStream(_stream, 0, _origin);
			wirteStream(_stream, 0, _from);
			_stream.Close();
			
			return _result_buffer;
		}
		
		/// <summary>
		/// Copies the bytes from _startOffset up to, but not including, _endOffset, after clamping
		/// start to 0 and end to the array length. With length 10, start 2 and end 20, that gives
		/// the 8 bytes at 2..9. The clamped end must not be less than start.
		/// </summary>
		public static byte[] offsetFromBuffer(byte[] _origin, int _startOffset, int _endOffset) {
			if (_origin == null || _origin.Length == 0)
				return null;
			if (_startOffset < 0)
				_startOffset = 0;
			if (_endOffset > _origin.Length)
				_endOffset = _origin.Length;

			byte [] _result_buffer = new byte[_endOffset - _startOffset];
			
			MemoryStream _stream = new MemoryStream(_result_buffer);
			wirteStream(_stream, _startOffset, _result_buffer.Length, _origin);
			_stream.Close();
			
			return _result_buffer;
		}
		
		/// <summary>
		/// Copies from _offset to the end of the array. _offset is not clamped and must lie between
		/// 0 and the array length.
		/// </summary>
		public static byte[] offsetToEndBuffer(byte[] _origin, int _offset) {
			if (_origin == null || _origin.Length == 0)
				return null;
			
			byte [] _result_buffer = new byte[_origin.Length - _offset];

			MemoryStream _stream = new MemoryStream(_result_buffer);
			wirteStream(_stream, _offset, _origin);
			_stream.Close();
			
			return _result_buffer;
		}
		
		/// <summary>
		/// Reads the whole file in 1 KB chunks into an array sized from the file length at open.
		/// Returns null if the file does not exist.
		/// </summary>
		public static byte[] getBuffer(string _path) {
			if (!File.Exists(_path))
				return null;
			FileStream _readStream = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.Read);
			
			long _file_length = _readStream.Length;
			byte[] _result_buffer = new byte[_file_length];
			
			MemoryStream _writeStream = new MemoryStream(_result_buffer);
			byte[] _tempBuffer = new byte[1024];
			int _count = 0;
			int _length = 0;

			while ((_count = _readStream.Read(_tempBuffer, 0, _tempBuffer.Length)) > 0) {
				_writeStream.Write(_tempBuffer, 0, _count);
				_length += _count;
			}

			_writeStream.Close();
			_readStream.Close();
			
			_writeStream = null;
			_readStream = null;
			
			return _result_buffer;
		}

		// - getWirteStream Must Close Stream
		public static FileStream getWirteStream(string _path) {
			// Creates any missing folders and an empty file if needed, then opens it write-only
			// with FileShare.None. OpenOrCreate does not truncate, so old bytes past the new data
			// stay unless the caller sets the length, as writeBuffer does.
			if (string.IsNullOrEmpty(_path))
				return null;
			
			createDirectoryFromRoot(_path);
			
			FileInfo _info = new FileInfo(_path);
			
			FileStream _ressult_stream = null;
			if (!_info.Exists) {
				_ressult_stream = _info.Create();
				_ressult_stream.Close();
				_ressult_stream = null;
			}

			_ressult_stream = _info.Open(FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);

			return _ressult_stream;
		}

		/// <summary>
		/// Writes _buffer from _buffOffset to its end at _dest's current position, leaving that
		/// position just after the written bytes. ToArray returns only the bytes inside the wrapped
		/// window.
		/// </summary>
		public static void wirteStream(Stream _dest, int _buffOffset, byte[] _buffer) {
			if (_dest == null || _buffer == null)
				return;

			MemoryStream _stream = new MemoryStream(_buffer, _buffOffset, _buffer.Length - _buffOffset);

			byte[] _datas = _stream.ToArray();
			_dest.Write(_datas, 0, _datas.Length);
			_stream.Close();
		}

		/// <summary>
		/// Same as the overload above, but limited to _buffOffsetCount bytes starting at
		/// _buffOffset.
		/// </summary>
		public static void wirteStream(Stream _dest, int _buffOffset, int _buffOffsetCount, byte[] _buffer) {
			if (_dest == null || _buffer == null)
				return;
			
			MemoryStream _stream = new MemoryStream(_buffer, _buffOffset, _buffOffsetCount);
			
			byte[] _datas = _stream.ToArray();
			_dest.Write(_datas, 0, _datas.Length);
			_stream.Close();
		}

		/// <summary>
		/// Replaces the file's contents: it seeks to the start, writes, then SetLength trims what
		/// is left over. For example, an old 100-byte file rewritten with 40 bytes loses its last
		/// 60. A null or empty buffer or path leaves the file untouched.
		/// </summary>
		public static void writeBuffer(string _path, byte[] _buffer) {
			if (_buffer == null || string.IsNullOrEmpty(_path))
				return;
			if (_buffer.Length == 0)
				return;

			FileStream _stream = getWirteStream(_path);
			_stream.Seek(0, SeekOrigin.Begin);
			wirteStream(_stream, 0, _buffer);
			_stream.SetLength(_buffer.Length);
			_stream.Close();
		}

		/// <summary>
		/// Copies _buffer from _buffOffset onward into _dest in 1 KB chunks, giving the same bytes
		/// as wirteStream with the same arguments.
		/// </summary>
		public static void readStream(Stream _dest, int _buffOffset, byte[] _buffer) {
			if (_dest == null || _buffer == null)
				return;
			
			MemoryStream _stream = new MemoryStream(_buffer, _buffOffset, _buffer.Length - _buffOffset);

			byte[] _tempBuffer = new byte[1024];
			int _count = 0;
			int _length = 0;
			
			while ((_count = _stream.Read(_tempBuffer, 0, _tempBuffer.Length)) > 0) {
				_dest.Write(_tempBuffer, 0, _count);
				_length += _count;
			}

			_stream.Close();
		}

		/// <summary>
		/// Returns null for a missing file, so OpenOrCreate does not create one here.
		/// FileShare.None blocks other opens of the file until the caller closes the stream.
		/// </summary>
		public static FileStream getReadStream(string _path) {
			if (string.IsNullOrEmpty(_path))
				return null;
			if (!isExistFile(_path))
				return null;
			
			FileInfo _info = new FileInfo(_path);
			
			FileStream _ressult_stream = null;

			_ressult_stream = _info.Open(FileMode.OpenOrCreate, FileAccess.Read, FileShare.None);
			
			return _ressult_stream;
		}

		public static bool isExistFile(string _path) {
			if (string.IsNullOrEmpty(_path))
				return false;
			
			FileInfo _info = new FileInfo(_path);
			
			return _info.Exists;
		}

		public static bool isExistDirectory(string _path) {
			if (string.IsNullOrEmpty(_path))
				return false;

			DirectoryInfo _info = new DirectoryInfo(_path);
			
			return _info.Exists;
		}
		/// <summary>
		/// For an existing file, returns the full path of its folder. Any other path, including a
		/// folder or a file not yet created, comes back unchanged.
		/// </summary>
		public static string getDirectoryPath(string _path) {
			if (string.IsNullOrEmpty(_path))
				return null;
			
			FileInfo _info = new FileInfo(_path);
			if (_info.Exists)
				return _info.Directory.FullName;
			else
				return _path;
		}

		public static void createDirectory(string _path) {
			if (string.IsNullOrEmpty(_path))
				return;
			
			DirectoryInfo _info = new DirectoryInfo(_path);
			
			if (!_info.Exists)
				_info.Create();
		}
		
		/// <summary>
		/// Splits the path into segments with Parser.parserFromSplit and creates each growing
		/// prefix in turn. A last segment with a dot after its first character is treated as a file
		/// name and skipped, so "Data/Save/slot1.bin" creates "Data" and then "Data/Save". When
		/// there are no segments, the path itself, or an existing file's folder, is created.
		/// </summary>
		public static void createDirectoryFromRoot(string _path) {
			if (string.IsNullOrEmpty(_path))
				return;

			string[] _subDirectory = Parser.parserFromSplit(_path, "\\,/");
			_path = getDirectoryPath(_path);

			if (_subDirectory == null || _subDirectory.Length == 0) { // Root's directory
				createDirectory(_path);
			}
			else {
				string _sub = _subDirectory[0];
				
				createDirectory(_sub);
				
				for (int i = 1; i < _subDirectory.Length; i++) {
					string _root = _subDirectory[i];

					if ((_subDirectory.Length - 1 == i) && _root.LastIndexOf(".") > 0)
						break;
					
					_sub += string.Format("/{0}", _subDirectory[i]);
					createDirectory(_sub);
				}
			}
		}
		
		/// <summary>
		/// Does nothing if the source is missing. Otherwise it builds the destination's folders and
		/// overwrites any existing destination file.
		/// </summary>
		public static void copyFile(string _sourcePath, string _destPath) {
			if (!isExistFile(_sourcePath))
				return;
			
			createDirectoryFromRoot(_destPath);
			
			FileInfo _info = new FileInfo(_sourcePath);
			if (_info != null)
				_info.CopyTo(_destPath, true);
		}

		/// <summary>
		/// Loads the source through WWW, so it may be a URL as well as a file path, and yields
		/// until the request is done before writing the bytes to _destPath. On an error nothing is
		/// written and no error is reported. As an IEnumerator it does nothing until it is
		/// iterated, for example as a Unity coroutine.
		/// </summary>
		public static IEnumerator copyFileWithCoroutine(string _sourcePath, string _destPath) {
			if (string.IsNullOrEmpty(_sourcePath) || string.IsNullOrEmpty(_destPath))
				yield break;
			
			WWW www = new WWW(_sourcePath);
			while (!www.isDone)
				yield return www;

			if (string.IsNullOrEmpty(www.error))
				copyFileFromCoroutine(www.bytes, _destPath);
			else
				copyFileFromCoroutine(null, null);
			yield break;
		}
		
		/// <summary>
		/// Deletes the old destination first, then recreates the folders and writes. A null or
		/// empty buffer or path leaves the destination as it was.
		/// </summary>
		private static void copyFileFromCoroutine(byte[] _buffer, string _destPath) {
			if (_buffer == null)
				return;
			if (_buffer.Length == 0)
				return;
			if (string.IsNullOrEmpty(_destPath))
				return;

			removeFile(_destPath);
			createDirectoryFromRoot(_destPath);
			writeBuffer(_destPath, _buffer);
		}

		public static void removeFile(string _sourcePath) {
			if (!isExistFile(_sourcePath))
				return;
			
			FileInfo _info = new FileInfo(_sourcePath);
			if (_info != null)
				_info.Delete();
		}

		/// <summary>
		/// Passes each file lying directly inside _folder, not in its subfolders, to _contain.push.
		/// A folder that does not exist makes GetFiles throw DirectoryNotFoundException.
		/// </summary>
		public static void getFiles(string _folder, ref rennotia.Vector<FileInfo> _contain) {
			if (string.IsNullOrEmpty(_folder))
				return;
			
			DirectoryInfo _info = new DirectoryInfo(_folder);
			FileInfo[] _infos = _info.GetFiles();
			
			foreach (var info in _infos) {
				_contain.push(info);
			}
			
		}
		
		/// <summary>
		/// Same as getFiles, but for the immediate subfolders.
		/// </summary>
		public static void getDirectorys(string _folder, ref rennotia.Vector<DirectoryInfo> _contain) {
			if (string.IsNullOrEmpty(_folder))
				return;
			
			DirectoryInfo _info = new DirectoryInfo(_folder);
			DirectoryInfo[] _infos = _info.GetDirectories();
			
			foreach (var info in _infos) {
				_contain.push(info);
			}
		}

		/// <summary>
		/// Recursive: pushes a folder's own files before descending into each subfolder, so every
		/// file under _folder is collected, depth-first.
		/// </summary>
		public static void getAllFiles(string _folder, ref rennotia.Vector<FileInfo> _contain) {
			if (string.IsNullOrEmpty(_folder))
				return;
			
			DirectoryInfo _info = new DirectoryInfo(_folder);
			
			 FileInfo[] _infos = _info.GetFiles();
			
			foreach (var info in _infos) {
				_contain.push(info);
			}
			
			foreach (var di in _info.GetDirectories()) {
				getAllFiles(di.FullName, ref _contain);
			}

		}
	}
}
