/*
 * Builds JSON request packages that name a server function and its parameters, and sends them
 * through NetworkManager.SendPacket. GetPackage turns a list, or an object's public properties,
 * into a Param array of [5, value] pairs. The first Execute overload chains GetPackage and the
 * second overload, which returns whatever SendPacket gives back. The class holds no state, so an
 * instance can be created per call.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace alsavex.common
{
    public class NetExecute
    {
        public NetExecute()
        { }

        public static string Output
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Unlike NetPackage.CheckParam, this also replaces whitespace-only input with a single
        /// space.
        /// </summary>
        public static string CheckParam(string param)
        {
            if (string.IsNullOrWhiteSpace(param))
            {
                return " ";
            }
            else
            {
                return param;
            }
        }

        /// <summary>
        /// 数据请求
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <param name="datalist_begin_index"></param>
        /// <param name="datalist_begin_column_index"></param>
        /// <param name="pack_type"></param>
        /// <param name="packet_command"></param>
        /// <param name="otherPara1_Name"></param>
        /// <param name="otherPara1_Value"></param>
        /// <param name="otherPara2_Name"></param>
        /// <param name="otherPara2_Value"></param>
        /// <returns></returns>
        public CFDL.DataEventArgs Execute(string sql, object para = null, int datalist_begin_index = 0, int datalist_begin_column_index = 0, int pack_type = 2, int packet_command = Defines.PKT_CMD_EXEC, string otherPara1_Name = "", string otherPara1_Value = "", string otherPara2_Name = "", string otherPara2_Value = "")
        {
            var pack = GetPackage(sql, para, pack_type, packet_command, otherPara1_Name, otherPara1_Value,
                otherPara2_Name, otherPara2_Value);

            return Execute(pack, datalist_begin_index, datalist_begin_column_index);

        }

        /// <summary>
        /// 数据请求
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="datalist_begin_index"></param>
        /// <param name="datalist_begin_column_index"></param>
        /// <returns></returns>
        public CFDL.DataEventArgs Execute(NetPackage pack, int datalist_begin_index = 0, int datalist_begin_column_index = 0)
        {
            return NetworkManager.SendPacket(pack);
        }

        /// <summary>
        /// 封装完整的 post json 数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <param name="pack_type"></param>
        /// <param name="packet_command"></param>
        /// <param name="otherPara1_Name"></param>
        /// <param name="otherPara1_Value"></param>
        /// <param name="otherPara2_Name"></param>
        /// <param name="otherPara2_Value"></param>
        /// <returns></returns>
        public NetPackage GetPackage(string sql, object para = null, int pack_type = 2, int packet_command = Defines.PKT_CMD_EXEC,
            string otherPara1_Name = "", string otherPara1_Value = "", string otherPara2_Name = "", string otherPara2_Value = "")
        {
            NetPackage pack = new NetPackage(pack_type);
            pack.PacketCommand = packet_command;
            pack.JsonData["FunName"] = sql;

            JArray param_array_ = new JArray();
            // When para is null the package carries only FunName: it has no Param key. The extra
            // name/value pairs below are skipped too, because they are set inside this branch.
            if (para != null)
            {
                // The type name test matches List<T> for any T. The list is read as an
                // IEnumerable, so any element type is accepted.
                if (para.GetType().Name.IndexOf("List") == 0)
                {

                    // Each element becomes [5, text], with null as an empty string; for example, a
                    // List<string> of "a" and null gives [[5,"a"],[5,""]].
                    var para_list = para as System.Collections.IEnumerable;
                    foreach (var item in para_list)
                    {
                        JArray param_array = new JArray();
                        param_array.Add(new JValue(5));
                        param_array.Add(new JValue(item == null ? "" : item.ToString()));
                        param_array_.Add(param_array);
                    }
                }
                else
                {
                    // Other objects add one pair per public property, in the order GetProperties
                    // returns them; that order sets each value's position in Param.
                    PropertyInfo[] pplist = para.GetType().GetProperties();
                    foreach (var pp in pplist)
                    {
                        JArray param_array = new JArray();
                        param_array.Add(new JValue(5));
                        var value = pp.GetValue(para, null);
                        param_array.Add(new JValue(value == null ? "" : value.ToString()));
                        param_array_.Add(param_array);
                    }
                }

                // Param is set even when the list or object yields no values, and is then an empty
                // array.
                pack.JsonData["Param"] = param_array_;

                //其他一些参数
                if (!string.IsNullOrWhiteSpace(otherPara1_Name))
                {
                    // Extra fields go at the top level of JsonData next to FunName and Param; a
                    // field named FunName or Param would replace that entry.
                    pack.JsonData[otherPara1_Name] = otherPara1_Value;
                }
                if (!string.IsNullOrWhiteSpace(otherPara2_Name))
                {
                    pack.JsonData[otherPara2_Name] = otherPara2_Value;
                }
            }

            return pack;
        }
    }
}
