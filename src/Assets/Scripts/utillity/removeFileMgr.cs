/*
 * Unpacks a compressed SQLite list of resources, loads its rows into DeleteResouceInfo objects,
 * and deletes the .db and .ogr files for each listed resource from the write folder.
 * onRemoveFileList does all the work in one call: it writes the uncompressed list to remove.db,
 * connects SqliteProperty to it, loads the rows into vList, deletes the files, and then destroys
 * the connection.
 */
using UnityEngine;
using System.Collections.Generic;

namespace utillity
{
    /// <summary>
    /// 需要删除的资源文件
    /// </summary>
    public class DeleteResouceInfo
    {
        public string vVersion = string.Empty;      //app版本号
        public string vCategory = string.Empty;     //分类
        public string vCode = string.Empty;         //code
       
        public DeleteResouceInfo()
        {
            
        }
    }//end class DeleteResouceInfo

    /// <summary>
    /// 删除无用的资源文件
    /// </summary>
    public class RemoveFileMgr
    {
        /// <summary>
        /// Rows loaded from remove.db; the list is passed by ref to SqliteProperty.load and stays
        /// in the manager after the call.
        /// </summary>
        List<DeleteResouceInfo> vList = new List<DeleteResouceInfo>();

        public RemoveFileMgr()
        {
        }

        /// <summary>
        /// 删除程序卸载不需要用的文件列表
        /// </summary>
        /// <param name="_filedb"></param>
        public void onRemoveFileList(string _filedb)
        {
            //1、读取删除文件列表
            if (StreamIO.isExistFile(_filedb) == false)
                return;

            byte[] _buffer = StreamIO.getBuffer(_filedb);
            // The list file is stored compressed, so the bytes are uncompressed before they are
            // written out as a database file that SqliteProperty can open.
            _buffer = Compress.unCompression(_buffer);
            string _prodbFile = @global.sFunction.getWriteFolder("remove.db");
            StreamIO.removeFile(_prodbFile);
            StreamIO.writeBuffer(_prodbFile, _buffer);
           

            SqliteProperty vProprety = new SqliteProperty();
            vProprety.connect(_prodbFile);

            vProprety.load<DeleteResouceInfo>(ref vList);
            for (int i = 0; i < vList.Count; ++i)
            {
                DeleteResouceInfo vInfo = vList[i];
                // For vCategory "map" and vCode "1001" this gives {write folder}/map/1001.db, and
                // the next path is the matching .ogr file.
                string _doneFile = string.Format("{0}/{1}/{2}.db",
                                                    @global.sFunction.getWriteFolder(),
                                                    vInfo.vCategory,
                                                    vInfo.vCode);
                StreamIO.removeFile(_doneFile);

                _doneFile = string.Format("{0}/{1}/{2}.ogr",
                                                    @global.sFunction.getWriteFolder(),
                                                    vInfo.vCategory,
                                                    vInfo.vCode);
                StreamIO.removeFile(_doneFile);
            }//end for
            
            vProprety.destroy();
            vProprety = null;
        }
    }//end class RemoveFileMgr
}
