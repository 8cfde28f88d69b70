/*
 * Reads values out of the JSON text held in Content by slash-separated key paths, turning the
 * value at the end of the path into a string, a dictionary, a JArray, a DataTable, a List<T> or a
 * T. Each path step is resolved by GetDirValueByKey, which parses the current text as a key/value
 * map and returns the value under one key as text. The path methods recurse on that text with the
 * rest of the path, so every level is parsed again from a string. Failures at any step are written
 * to Program.g_HSLog and turned into an empty or default result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TraderClient
{
    /// <summary>
    /// 用于解析json数据。
    /// </summary>
    public class MyJson
    {
        /// <summary>
        /// Root JSON text that GetTable, GetDictionary, GetList and GetObject start their path walk
        /// from; it can be replaced through Content between calls.
        /// </summary>
        private string m_szContent = string.Empty;
        public string Content
        {
            get { return m_szContent; }
            set { m_szContent = value; }
        }

        /// <summary>
        /// Stores the text without parsing it, so malformed JSON only shows up as a logged
        /// exception when a getter walks it.
        /// </summary>
        public MyJson(string content)
        {
            this.m_szContent = content;
        }

        /// <summary>
        /// 根据根节点，获取值
        /// </summary>
        /// <param name="content"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetDirValueByKey(string content, string key)
        {
            object obj = null;
            try
            {
                // Parses the whole text on every call, so a path of n steps parses n texts. Nested
                // objects and arrays come back as JSON tokens whose ToString gives their JSON text
                // for the next step, while a string value comes back as its plain text.
                MyDictionary<string, object> dictionary = JsonConvert.DeserializeObject<MyDictionary<string, object>>(content);
                if (dictionary != null)
                {
                    dictionary.TryGetValue(key, out obj);
                    // A missing key, a JSON null value or a text that parses to null all end in
                    // string.Empty below, which the caller then parses as the next level.
                    if (obj != null)
                    {
                        return obj.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // Malformed text, or a root that is an array rather than an object, lands here; it
                // is logged and also yields string.Empty.
                Program.g_HSLog.Write(e);
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据xpath获取字典对象
        /// </summary>
        /// <param name="content"></param>
        /// <param name="xpath"></param>
        /// <returns></returns>
        private MyDictionary<string, object> GetDirByPath(string content, string xpath)
        {
            MyDictionary<string, object> obj = new MyDictionary<string, object>();
            try
            {
                // Trace for "data/list/item": "data" is looked up in this text, the rest is
                // rebuilt as "list/item" and handled by the recursive call, and only "item"
                // reaches the branch that converts to a dictionary.
                string[] strs = xpath.Split(new char[] { '/' });
                if (strs.Length > 1)
                {
                    string strSub = string.Empty;
                    for (int i = 1; i < strs.Length; i++)
                    {
                        strSub += strs[i];
                        strSub += "/";
                    }
                    // The Trim removes the slash appended after the last segment and also empty
                    // segments at the edges of the remainder, so "a//b" continues with "b".
                    strSub = strSub.Trim(new char[] { '/' });
                    string strNext = GetDirValueByKey(content, strs[0]);
                    obj = GetDirByPath(strNext, strSub);
                    return obj;
                }

                // Split always returns at least one element, so a path with no slash is handled
                // here; a null xpath throws in Split and ends in the catch.
                if (strs.Length == 1)
                {
                    string strEnd = GetDirValueByKey(content, strs[0]);
                    return GetDirByContent(strEnd);
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            // Reached only after an exception, returning the empty map created above.
            return obj;
        }

        /// <summary>
        /// 字符串转换成MyDictionary
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private MyDictionary<string, object> GetDirByContent(string content)
        {
            MyDictionary<string, object> obj = new MyDictionary<string, object>();
            try
            {
                // If the text is not a JSON object, the exception leaves obj as the empty map
                // created above.
                obj = JsonConvert.DeserializeObject<MyDictionary<string, object>>(content);
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return obj;
        }


        /// <summary>
        /// 字符串转换成List（T）
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private List<string> GetListByContent(string content)
        {
            List<string> lst = new List<string>();
            try
            {
                // Each element is turned into text with ToString, so string elements keep their
                // plain text and objects or arrays become JSON text; a root that is not an array
                // makes the cast throw and the list stays empty.
                JArray jarray = (JArray)JsonConvert.DeserializeObject(content);
                foreach (var item in jarray)
                {
                    lst.Add(item.ToString());
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return lst;
        }

        /// <summary>
        /// 根据xpath获取JArray
        /// </summary>
        /// <param name="content"></param>
        /// <param name="xpath"></param>
        /// <returns></returns>
        private JArray GetJArrayPath(string content, string xpath)
        {
            JArray jaobj = new JArray();
            try
            {
                // Walks the path the same way as GetDirByPath, but the last segment's value is
                // converted to a JArray instead of a map.
                string[] strs = xpath.Split(new char[] { '/' });
                if (strs.Length > 1)
                {
                    string strSub = string.Empty;
                    for (int i = 1; i < strs.Length; i++)
                    {
                        strSub += strs[i];
                        strSub += "/";
                    }
                    strSub = strSub.Trim(new char[] { '/' });
                    string strNext = GetDirValueByKey(content, strs[0]);
                    jaobj = GetJArrayPath(strNext, strSub);
                    return jaobj;
                }

                if (strs.Length == 1)
                {
                    string strEnd = GetDirValueByKey(content, strs[0]);
                    return GetJarrayByContent(strEnd);
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }

            // Reached only after an exception, as an empty array.
            return jaobj;
        }

        /// <summary>
        /// 数组转换成JArray
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private JArray GetJarrayByContent(string content)
        {
            JArray jaobj = new JArray();
            try
            {
                // JSON that is not an array makes the cast throw, leaving the empty JArray created
                // above.
                jaobj = (JArray)JsonConvert.DeserializeObject(content);
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return jaobj;
        }

        /// <summary>
        /// 获取datatable
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        public DataTable GetTable(string xpath)
        {
            DataTable dt = new DataTable();
            try
            {
                // An unresolved path yields an empty array, so the table comes back with no
                // columns and no rows; every element must itself be a JSON object to contribute
                // columns and values.
                JArray jarray = GetJArrayPath(m_szContent, xpath);
                if (jarray != null)
                {
                    //生成表头
                    foreach (var item in jarray)
                    {
                        // First pass collects the union of keys over all elements, so elements
                        // with different keys still share one schema; for example
                        // [{"a":1},{"a":2,"b":3}] gives columns a and b. Columns are added by name
                        // only, so they get the default string type.
                        MyDictionary<string, object> obj = GetDirByContent(item.ToString());
                        foreach (string k in obj.Keys)
                        {
                            if (!dt.Columns.Contains(k))
                                dt.Columns.Add(k);
                        }
                    }


                    foreach (var item in jarray)
                    {
                        DataRow dr = dt.NewRow();
                        // Second pass parses each element again and copies only the keys it has;
                        // in the example above the first row leaves b unset, which the DataRow
                        // holds as DBNull.
                        MyDictionary<string, object> obj = GetDirByContent(item.ToString());
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (obj.ContainsKey(col.ColumnName))
                            {
                                dr[col] = obj[col.ColumnName];
                            }
                        }
                        dt.Rows.Add(dr);
                    }

                }
            }
            catch (Exception e)
            {
                // A failure partway through is logged and the table built so far is returned,
                // possibly with only some of its rows.
                Program.g_HSLog.Write(e);
            }
            return dt;
        }

        /// <summary>
        /// 获取字典对象
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        public MyDictionary<string, object> GetDictionary(string xpath)
        {
            MyDictionary<string, object> d = new MyDictionary<string, object>();
            // Delegates to GetDirByPath from the root text; the last value on the path must be a
            // JSON object to yield any entries.
            d = GetDirByPath(m_szContent, xpath);
            return d;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xpath"></param>
        /// <returns></returns>
        public List<T> GetList<T>(string xpath)
        {
            List<T> list = new List<T>();
            // Deserializes the value at the path straight into List<T>, so T decides how each
            // element is read.
            list = GetListByPath<T>(m_szContent, xpath);
            return list;
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xpath"></param>
        /// <returns></returns>
        public T GetObject<T>(string xpath)
        {
            // Returns default(T) when the path can't be resolved or the value can't be read as T.
            return GetObjectByPath<T>(m_szContent, xpath);
        }


        /// <summary>
        /// 根据xpath获取列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="content"></param>
        /// <param name="xpath"></param>
        /// <returns></returns>
        private List<T> GetListByPath<T>(string content, string xpath)
        {
            List<T> list = new List<T>();
            try
            {
                // Same path walk as GetDirByPath; T is passed down unchanged and only used at the
                // last segment.
                string[] strs = xpath.Split(new char[] { '/' });
                if (strs.Length > 1)
                {
                    string strSub = string.Empty;
                    for (int i = 1; i < strs.Length; i++)
                    {
                        strSub += strs[i];
                        strSub += "/";
                    }
                    strSub = strSub.Trim(new char[] { '/' });
                    string strNext = GetDirValueByKey(content, strs[0]);
                    list = GetListByPath<T>(strNext, strSub);
                    return list;
                }

                if (strs.Length == 1)
                {
                    string strEnd = GetDirValueByKey(content, strs[0]);
                    return GetListByContent<T>(strEnd);
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            // Reached only after an exception, returning the empty list created above.
            return list;
        }

        /// <summary>
        /// 根据xpath获取对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="content"></param>
        /// <param name="xpath"></param>
        /// <returns></returns>
        private T GetObjectByPath<T>(string content, string xpath)
        {
            T t = default(T);
            try
            {
                // Same path walk again, ending in GetObjectByContent for the last segment's value.
                string[] strs = xpath.Split(new char[] { '/' });
                if (strs.Length > 1)
                {
                    string strSub = string.Empty;
                    for (int i = 1; i < strs.Length; i++)
                    {
                        strSub += strs[i];
                        strSub += "/";
                    }
                    strSub = strSub.Trim(new char[] { '/' });
                    string strNext = GetDirValueByKey(content, strs[0]);
                    t = GetObjectByPath<T>(strNext, strSub);
                    return t;
                }

                if (strs.Length == 1)
                {
                    string strEnd = GetDirValueByKey(content, strs[0]);
                    return GetObjectByContent<T>(strEnd);
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            // Reached only after an exception, returning default(T).
            return t;
        }

        /// <summary>
        /// 字符串转换成List（T）
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private List<T> GetListByContent<T>(string content)
        {
            List<T> lst = new List<T>();
            try
            {
                // Json.NET converts the array text to List<T> directly; text that is not an array,
                // or elements that don't fit T, throw and leave the empty list.
                lst = (List<T>)JsonConvert.DeserializeObject(content, typeof(List<T>));
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return lst;
        }

        /// <summary>
        /// 字符串转换成T
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private T GetObjectByContent<T>(string content)
        {
            T t = default(T);
            try
            {
                // On a parse or conversion failure t stays default(T), which is null for reference
                // types and the zero value for value types.
                t = (T)JsonConvert.DeserializeObject(content, typeof(T));
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return t;
        }
    }
}
