/*
 * Deep-copies an object by serialising it into memory with BinaryFormatter and deserialising the
 * bytes into a new object graph.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GarriRel.library
{
    public class HsClone
    {
        /// <summary>
        /// 序列化
        /// </summary>
        private static byte[] SerializeObject(Object pObj)
        {
            // A null object gives null bytes, which DeserializeObject turns back into null.
            if (pObj == null) return null;
            System.IO.MemoryStream memories = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormat = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binFormat.Serialize(memories, pObj);
            memories.Position = 0;
            // Position is reset to zero before reading; otherwise Read would start at the end and
            // copy nothing.
            byte[] read = new byte[memories.Length];
            memories.Read(read, 0, read.Length);
            memories.Close();

            return read;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        private static object DeserializeObject(byte[] pBytes)
        {
            Object newOjb = null;
            if (pBytes == null) return newOjb;

            System.IO.MemoryStream memories = new System.IO.MemoryStream(pBytes);
            memories.Position = 0;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormat = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The result is a new graph that shares no references with the original.
            newOjb = binFormat.Deserialize(memories);
            memories.Close();
            return newOjb;

        }

        /// <summary>
        /// 克隆对象 T=克隆对象类型
        /// 
        /// class TestObj
        /// {
        ///  public long[] ary=new long[] { 111 };
        /// TestObj obj = new TestObj();
        /// 
        /// TestObj vNewObj= HsClone.CloneObject(obj);
        /// </summary>
        public static T CloneObject<T>(T cloneobj)
        {
            // Every object in the graph must be serialisable. If serialisation or the cast fails,
            // the exception is swallowed and default(T) is returned, for example null for a class.
            T t = default(T);
            try
            {
                t = (T)DeserializeObject(SerializeObject(cloneobj));
            }
            catch
            { }
            return t;

        }

    }
}
