/*
 * Chooses and runs a conversion between the two box-data formats by major version, and compares
 * versions to decide whether data must be converted. ConvertData looks only at the text before the
 * first dot of each version. Major 1 data travels as LitJson JsonData and major 2 data as a
 * LabModel, so it hands JsonData to Convert_1To2_0_0 and a LabModel to Convert_2_0_0To1. When
 * target and source are both 1 or both 2 it returns the input unchanged. The small classes below
 * are plain field holders with defaults.
 */
using LabModel_2_0_0;
using LitJson;
using System;

namespace LabDataConvert
{
    public static class CompatibilityUtility
    {
        /// <summary>
        /// 根据目标版本号和源版本号，判断转换需求，重新生成对应版本的箱内数据
        /// </summary>
        /// <param name="targetVersion">目标版本号</param>
        /// <param name="sourceVersion">源版本号</param>
        /// <param name="t">源数据</param>
        /// <returns>对应目标版本的箱内数据</returns>
        public static object ConvertData(string targetVersion, string sourceVersion, object t)
        {
            // Only element [0] of each split is used, so "2.0.0" and "2.7" both count as major 2.
            // A version with no dot is its own major, and an empty string splits to [""], which
            // matches no case and ends in null.
            string[] targetSplit = targetVersion.Split('.');
            string[] sourceSplit = sourceVersion.Split('.');
            switch (targetSplit[0])
            {
                case "1":
                    switch (sourceSplit[0])
                    {
                        case "1":
                            return t;
                        // A 2.x source reaches 1.x only if t really is a LabModel; any other
                        // object falls through to the final null.
                        case "2":
                            if (t is LabModel)
                            {
                                return Convert_2_0_0To1.Convert(t as LabModel);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "2":
                    switch (sourceSplit[0])
                    {
                        case "2":
                            return t;
                        // Every source major other than 2, including unknown ones, is treated as
                        // 1.x and converted when t is JsonData. For example, target "2.0.0",
                        // source "1.5" and a JsonData t give a new LabModel with version "2.0.0".
                        case "1":
                        default:
                            if (t is JsonData)
                            {
                                return Convert_1To2_0_0.Convert(t as JsonData);
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
            // Reached for an unknown target major or a source object of the wrong type, so callers
            // get null rather than an exception.
            return null;
        }
        /// <summary>
        /// 判断是否需要转换
        /// </summary>
        /// <param name="labModelVersion">箱内数据对象版本号</param>
        /// <param name="labFileVersion">箱内数据文件版本号</param>
        /// <returns>true 相等 false 不等</returns>
        public static bool CompareVersion(string labModelVersion,string labFileVersion)
        {
            // Null or empty on either side reports false without any parsing.
            if (string.IsNullOrEmpty(labFileVersion) || string.IsNullOrEmpty(labModelVersion))
            {
                return false;
            }
            if (string.Compare(labModelVersion, labFileVersion) == 0)
            {
                return true;
            }
            // Only the part before the first dot is parsed as a float. So "2.0.0" and "2.3.1"
            // compare true, while "1.9" and "2.0.0" compare false.
            string[] modelSplit = labModelVersion.Split('.');
            float subModelVersion = float.MaxValue;
            float.TryParse(modelSplit[0],out subModelVersion);
            string[] fileSplit = labFileVersion.Split('.');
            float subFileVersion = float.MinValue;
            float.TryParse(fileSplit[0], out subFileVersion);
            if (subModelVersion == subFileVersion)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据Tag获取JsonData内对应的值
        /// </summary>
        /// <param name="key">Tag</param>
        /// <param name="data">json数据</param>
        /// <param name="value">输出值</param>
        /// <returns>是否存在</returns>
        static private bool GetValueInJsonData(string key, JsonData data, out int value)
        {
            if (data.ContainsKey(key))
            {
                int.TryParse( data[key].ToString(),out value);
                return true;
            }
            value = int.MinValue;
            return false;
        }
    }

    /// <summary>
    /// 虚拟实验器材基类
    /// 同时用于模板实体数据与
    /// </summary>
    public class EquipmentBaseData
    {
        /// <summary>
        /// 数据对象类型
        /// </summary>
        private string _dataType = "";
        public string DataType
        {

            get 
            {
                return _dataType;
            }
            set 
            {
                _dataType = value;
            }
        }
        /// <summary>
        /// 增加数量
        /// </summary>
        public int numCount = 0;
        /// <summary>
        /// 是否数量不受限制
        /// </summary>
        public bool isNotLimit = false;
        /// <summary>
        /// 是否可移动
        /// </summary>
	    public bool isFixed = false;
    }
    public class NotifyData
    {
        public string Md5Key = "";
        public bool bAdd = false;
    }
    /// <summary>
    /// type starts at ContentType.None, and each instance gets its own Transform2DInfo.
    /// </summary>
    public class LabContentData
    {
        public string ContentText = "";               //文本只保存文本
        public ContentType type = ContentType.None;
        public Transform2DInfo transform2D = new Transform2DInfo();
    }
}
