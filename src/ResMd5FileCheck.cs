/*
 * Builds a text manifest of file hashes. AddFile hashes each file with MD5 and records its name,
 * size and digest. SaveMd5File writes a version header followed by one line per recorded file. The
 * record list is static, so every builder returned by GetBuilderIns shares it, and Clear empties
 * it for all of them.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

public class ResMd5FileCheck {
    public interface Md5FileBuliderInterface {
        void Clear();
        int AddFile(string FileName);
        int SaveMd5File(string Md5FileName);
    }

    public static Md5FileBuliderInterface GetBuilderIns()
    {
        Md5FileBuliderInterface Obj = new Md5FileBuliderImplement();
        return Obj;
    }

    class Md5FileBuliderImplement : Md5FileBuliderInterface
    {
        class  Md5Item
        {
            public string FileName;
            public string FilePathName;
            public long FileSize;
            public string Md5String;
        }

        static private List<Md5Item> Md5List = new List<Md5Item>() { };

        public void Clear()
        {
            Md5List.Clear();
        }
        public int AddFile(string Name)
        {
            // A missing file is logged and returns -1 without adding a record; a recorded file
            // returns 0.
            if (!File.Exists(Name))
            {
                LOGHelper.LogError("Md5 Save  : " + Name + " ,dont exists, return");
                return -1;
            }

            long FileLen;
            FileStream fs = new FileStream(Name, FileMode.Open, FileAccess.Read, FileShare.Read);
            FileLen = fs.Length;
            MD5CryptoServiceProvider Md5 = new MD5CryptoServiceProvider();
            byte[] HashVal = Md5.ComputeHash(fs);
            fs.Close();
            // BitConverter gives uppercase hex pairs joined by dashes, so 16 hash bytes become 47
            // characters; removing the dashes leaves a 32-character digest.
            string Md5String = System.BitConverter.ToString(HashVal);
            Md5String = Md5String.Replace("-", string.Empty);

            Md5Item NewItem = new Md5Item();
            // Only the bare file name goes into the manifest; the full path is kept in
            // FilePathName but never written.
            NewItem.FileName = Path.GetFileName(Name);
            NewItem.FileSize = FileLen;
            NewItem.FilePathName = Name;
            NewItem.Md5String = Md5String;
            Md5List.Add(NewItem);

            return 0;
        }

        public int SaveMd5File(string Md5FileName)
        {
            LOGHelper.Log(new object[]{"Save Md5File: ", Md5FileName});

            // FileMode.Create replaces any existing manifest with the same name.
            using(FileStream fs = new FileStream(Md5FileName, FileMode.Create))
            {
                StreamWriter wr = new StreamWriter(fs);
                wr.Write(string.Format("{0}\n", AppMgr.CurrentVerison));
                for (int ii = 0; ii < Md5List.Count; ++ii)
                {
                    Md5Item Item = Md5List[ii];
                    // Each record line holds the name, the digest, the size in bytes and a
                    // constant 1, separated by spaces, for example a.bytes, then the digest, then
                    // 2048 1.
                    wr.Write(string.Format("{0} {1} {2} 1\n", Item.FileName, Item.Md5String, Item.FileSize.ToString()));
                }

                wr.Flush();
                wr.Close();
            }
            return 0;
        }
    }
}
