/*
 * Defines the data classes that turn LitJson `JsonData` into lab setup objects: equipment entries,
 * two legacy object layouts, an ordered collection of introduction entries, step lists and flat
 * transform structs. The `SetJsonData` methods read only the keys that are present, so fields
 * missing from the JSON keep whatever value they had before the call. `LabEquipmentData` keeps its
 * nested `LabObjectData` node by reference and rewrites that node's `NumberName` in place.
 * `LabParticalIntroduceModel` keys entries by title and sets display order by rebuilding its
 * dictionary, adding entries in the wanted order. `StepsDataModel.SetOldData` turns the row grid
 * of one introduction entry into one `StepData` per row.
 */
using System.Collections.Generic;
using LitJson;
using System;

namespace LabDataConvert
{
    /// <summary>
    /// Equipment entry read from JSON; `numCount`, `isNotLimit`, `DataType` and `isFixed`, which
    /// `SetJsonData` assigns, are declared in `EquipmentBaseData`.
    /// </summary>
    public class LabEquipmentData : EquipmentBaseData
    {
        /// <summary>
        /// Json字段 表示实验器材基本类型
        /// </summary>
        private const string Key_LABOBJECT = "LabObjectData";
        /// <summary>
        /// Read twice in `SetJsonData`: once at the top level for `DataType`, and once inside the
        /// `LabObjectData` node, where its presence decides whether that node is kept as
        /// `LabObjectPara`.
        /// </summary>
        private const string Key_DATATYPE = "DataType";
        /// <summary>
        /// Json字段 表示实验器材的唯一实例ID
        /// </summary>
        private const string Key_GUID = "GUID";
        /// <summary>
        /// Json字段 表示实验器材的数量
        /// </summary>
        private const string Key_NUMCOUNT = "numCount";
        /// <summary>
        /// Json字段 表示实验器材可用的不限量类型
        /// </summary>
        private const string Key_ISNOTLIMIT = "isNotLimit";
        /// <summary>
        /// Json字段 表示实验器材配置的类型，0表示为摆放器材，1表示为列表可选器材
        /// </summary>
        private const string KEY_LABOBJTYPE = "LabObjectType";

        /// <summary>
        /// 器材的类型，0表示为摆放器材，1表示为列表可选器材
        /// </summary>
        public int LabObjType { get { return labObjType; } set { labObjType = value; } }

        /// <summary>
        /// `SetJsonData` does not set this property; the configured kind arrives as the int
        /// `LabObjType` instead.
        /// </summary>
        public EquipmentType EquipType { get; set; }
        /// <summary>
        /// 器材实例的GUID字符串
        /// </summary>
        public string GUID { get; set; }
        /// <summary>
        /// 器材JSON数据
        /// </summary>
        public JsonData LabObjectPara { get; set; }

        /// <summary>
        /// -1 means no `LabObjectType` was read; it stays -1 when the nested node lacks that key or
        /// the node itself is absent.
        /// </summary>
        private int labObjType = -1;

        public LabEquipmentData()
        {  
        }
        /// <summary>
        /// Does nothing for null input. Each key is read only when present, so calling this again
        /// on partial JSON layers the new values over the old ones rather than resetting them.
        /// </summary>
        public void SetJsonData(JsonData equipmentDatas)
        {
            if (equipmentDatas == null)
                return;

            if (equipmentDatas.ContainsKey(Key_GUID))
            { 
                GUID = (string)equipmentDatas[Key_GUID];
            }
            if (equipmentDatas.ContainsKey(Key_NUMCOUNT))
            {
                numCount = (int)equipmentDatas[Key_NUMCOUNT];
            }
            if (equipmentDatas.ContainsKey(Key_ISNOTLIMIT))
            {
                isNotLimit = (bool)equipmentDatas[Key_ISNOTLIMIT];
            }
            if (equipmentDatas.ContainsKey(Key_DATATYPE))
            {
                DataType = (string)equipmentDatas[Key_DATATYPE];
            }
            // Uses a literal key rather than one of the constants above.
            if (equipmentDatas.ContainsKey("isFixed"))
                isFixed=(bool)equipmentDatas["isFixed"];
            if (equipmentDatas.ContainsKey(Key_LABOBJECT))
            {
                JsonData data = equipmentDatas[Key_LABOBJECT];
                // Only a node carrying `DataType` becomes `LabObjectPara`; otherwise
                // `LabObjectPara` keeps its earlier value, yet `labObjType` is still read from the
                // node further down.
                if (data.ContainsKey(Key_DATATYPE))
                { 
                    // `JsonData` is a class, so this stores the caller's node itself; the
                    // `NumberName` rewrite below changes the input JSON as well as this object.
                    LabObjectPara = data;
                    if (LabObjectPara.ContainsKey("NumberName"))
                    {
                        string labeltext = LabObjectPara["NumberName"].ToString();
                        if (!string.IsNullOrEmpty(labeltext))
                        {
                            // Strips the prefix up to and including the last ']' when it lies
                            // after the first '['. Example: "[3]Battery" gives indexBegin 0 and
                            // indexEnd 2, so Substring(3) leaves "Battery"; "[1][2]Lamp" becomes
                            // "Lamp"; text before the '[' is dropped too.
                            if (labeltext.Contains("[") && labeltext.Contains("]"))
                            {
                                int indexBegin = labeltext.IndexOf("[");
                                int indexEnd = labeltext.LastIndexOf("]");
                                // Guards against ']' occurring only before '[', as in "]a[" where
                                // indexEnd 0 is less than indexBegin 2; such text is left
                                // unchanged.
                                if (indexEnd > indexBegin)
                                {
                                    labeltext = labeltext.Substring(indexEnd + 1);
                                    LabObjectPara["NumberName"] = labeltext;
                                }
                            }
                        }
                    }
                }
                    
                // Read from the nested `LabObjectData` node, not the top level, and independent of
                // the `DataType` check above.
                if (data.ContainsKey(KEY_LABOBJTYPE))
                {
                    labObjType = (int)data[KEY_LABOBJTYPE];
                }
            }
        }
    }
    /// <summary>
    /// 器材类型，分为摆放器材和列表器材，摆放器材需添加到场景，列表器材供学生选择
    /// </summary>
    public enum EquipmentType
    {
        ObjectEquip = 0,
        ListEquip
    }

    /// <summary>
    /// Flat legacy object layout. Its `SetJsonData` copies each present key into the field of the
    /// same name using the `As*` accessors.
    /// </summary>
    public class LabObjectOldData1
    {
        public string SliderPositionX;
        public string Position;
        public string TotalResistance;
        public string MaxCurrent;
        public float RunVoltage;
        public float RunCurrent;
        public float InternalResistance;
        public bool IsOverload;
        public string State;
        public string Reason;
        public string ID;
        public string ParentID;
        public string GroupId;
        public string[] ChildrenID;
        public string CascadeId;
        public string[] UpperIds;
        public int LabObjectType;
        public string ClassAndABName;
        public TransformInfo transformInfo;
        public bool CanDelete;
        public bool BestVisualAngle;
        public string NumberName;
        public string NumberText;
        public string[] ToggleParameters;
        public string ObjName;
        public bool IsShowByCanvas;
        public string GUID;
        public string DataType;

        public bool isFixed = false;

        public string BatteryNum;
        /// <summary>
        /// `jsonData` must be non-null, since it is used without a check. Absent keys leave their
        /// fields unchanged.
        /// </summary>
        public void SetJsonData(JsonData jsonData)
        {

            if (jsonData.ContainsKey("BatteryNum"))
            {
                // Uses `ToString` rather than `AsString`, so the JSON value is turned into text
                // whatever its JSON type.
                BatteryNum = jsonData["BatteryNum"].ToString();

            }
            if (jsonData.ContainsKey("BestVisualAngle"))
            {
                BestVisualAngle = jsonData["BestVisualAngle"].AsBool;

            }
            if (jsonData.ContainsKey("CanDelete"))
            {
                CanDelete = jsonData["CanDelete"].AsBool;

            }
            if (jsonData.ContainsKey("CascadeId"))
            {
                CascadeId = jsonData["CascadeId"].AsString;

            }
            if (jsonData.ContainsKey("ChildrenID"))
            {
                if (jsonData["ChildrenID"].IsArray)
                {
                }
            }
            if (jsonData.ContainsKey("ClassAndABName"))
            {
                ClassAndABName = jsonData["ClassAndABName"].AsString;

            }
            if (jsonData.ContainsKey("DataType"))
            {
                DataType = jsonData["DataType"].AsString;

            }
            if (jsonData.ContainsKey("GroupId"))
            {
                GroupId = jsonData["GroupId"].AsString;

            }
            if (jsonData.ContainsKey("GUID"))
            {
                GUID = jsonData["GUID"].AsString;

            }
            if (jsonData.ContainsKey("ID"))
            {
                ID = jsonData["ID"].AsString;

            }
            if (jsonData.ContainsKey("InternalResistance"))
            {
                InternalResistance = jsonData["InternalResistance"].AsFloat;

            }
            if (jsonData.ContainsKey("IsOverload"))
            {
                IsOverload = jsonData["IsOverload"].AsBool;

            }
            if (jsonData.ContainsKey("IsShowByCanvas"))
            {
                IsShowByCanvas = jsonData["IsShowByCanvas"].AsBool;

            }
            if (jsonData.ContainsKey("LabObjectType"))
            {
                LabObjectType = jsonData["LabObjectType"].AsInt;

            }
            if (jsonData.ContainsKey("MaxCurrent"))
            {
                MaxCurrent = jsonData["MaxCurrent"].AsString;

            }
            if (jsonData.ContainsKey("NumberName"))
            {
                NumberName = jsonData["NumberName"].AsString;

            }
            if (jsonData.ContainsKey("NumberText"))
            {
                NumberText = jsonData["NumberText"].AsString;

            }
            if (jsonData.ContainsKey("ObjName"))
            {
                ObjName = jsonData["ObjName"].AsString;

            }
            if (jsonData.ContainsKey("ParentID"))
            {
                ParentID = jsonData["ParentID"].AsString;

            }
            if (jsonData.ContainsKey("Position"))
            {
                Position = jsonData["Position"].AsString;

            }
            if (jsonData.ContainsKey("Reason"))
            {
                Reason = jsonData["Reason"].AsString;

            }
            if (jsonData.ContainsKey("RunCurrent"))
            {
                RunCurrent = jsonData["RunCurrent"].AsFloat;

            }
            if (jsonData.ContainsKey("RunVoltage"))
            {
                RunVoltage = jsonData["RunVoltage"].AsFloat;

            }
            if (jsonData.ContainsKey("SliderPositionX"))
            {
                SliderPositionX = jsonData["SliderPositionX"].AsString;

            }
            if (jsonData.ContainsKey("State"))
            {
                State = jsonData["State"].AsString;

            }
            if (jsonData.ContainsKey("ToggleParameters"))
            {
                if (jsonData["ToggleParameters"].IsArray)
                {
                    // Array values go through `ToJson` and `JsonMapper.ToObject` to obtain a typed
                    // `string[]`; a non-array value is skipped and the previous array is kept.
                    ToggleParameters = JsonMapper.ToObject<string[]>(jsonData["ToggleParameters"].ToJson());
                }

            }
            if (jsonData.ContainsKey("TotalResistance"))
            {
                TotalResistance = jsonData["TotalResistance"].AsString;

            }
            if (jsonData.ContainsKey("transformInfo"))
            {
                // Deserialized the same way into the struct; the JSON member names must match
                // `TransformInfo`'s field names to be filled.
                transformInfo = JsonMapper.ToObject<TransformInfo>(jsonData["transformInfo"].ToJson());

            }
            if (jsonData.ContainsKey("UpperIds"))
            {
                if (jsonData["UpperIds"].IsArray)
                {
                    UpperIds = JsonMapper.ToObject<string[]>(jsonData["UpperIds"].ToJson());
                }
            }
            if (jsonData.ContainsKey("isFixed"))
                isFixed = jsonData["isFixed"].AsBool;
        }
    }


    /// <summary>
    /// Second legacy layout with plain public fields and no parsing method of its own; unlike
    /// `LabObjectOldData1` it uses int IDs and a `List&lt;int&gt;` of children, and it carries
    /// `LuaAgent`.
    /// </summary>
    public class LabObjectOldData2
    {
        public int ID;
        public int ParentID;
        public string GroupId;
        public List<int> ChildrenID;
        public int LabObjectType;
        public string ClassAndABName;
        public TransformInfo TransformInfo;
        public bool CanDelete;
        public bool BestVisualAngle;
        public string NumberName;
        public string LuaAgent;
        public string NumberText;
        public string ObjName;
        /// <summary>
        /// Defaults to empty so the field is non-null when no value is assigned.
        /// </summary>
        public string GUID = String.Empty;
        public bool isFixed = false;
    }
    /// <summary>
    /// Ordered set of introduction entries keyed by title. Order is set by `SetJsonData` and
    /// `SortEntries`, which both build a new dictionary by inserting entries in the wanted order.
    /// </summary>
    public class LabParticalIntroduceModel
    {
        /// <summary>
        /// 保存所有实验原理条目词条
        /// </summary>
        private Dictionary<string, LabParticleIntroduceData> _LabPartInduceDataDict = new Dictionary<string, LabParticleIntroduceData>();
        /// <summary>
        /// Returns the live dictionary. `SortEntries` replaces it with a new instance after
        /// clearing the old one, so a reference taken earlier ends up empty.
        /// </summary>
        public Dictionary<string, LabParticleIntroduceData> Entries
        {
            get { return _LabPartInduceDataDict; }
        }
        /// <summary>
        /// 是否存在指定条目词条
        /// </summary>
        /// <param name="entryName">条目词条</param>
        /// <returns></returns>
        public bool Contains(string entryName)
        {
            // Null or empty names give false here, whereas `GetEntry`, `AddEntry` and the other
            // methods pass the key straight to the dictionary, which throws
            // `ArgumentNullException` for null.
            if (string.IsNullOrEmpty(entryName))
                return false;
            return  _LabPartInduceDataDict.ContainsKey(entryName);
        }
        /// <summary>
        /// 获取指定条目词条的条目设置
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public LabParticleIntroduceData GetEntry(string entryName)
        {
            // A missing name returns null, which `IsNullEntry` avoids by calling `Contains` first.
            if (_LabPartInduceDataDict.ContainsKey(entryName))
            {
                return _LabPartInduceDataDict[entryName];

            }
            return null;
        }
        /// <summary>
        /// 添加实验原理条目数据
        /// </summary>
        /// <param name="entryName">条目词条</param>
        /// <param name="data">条目设置</param>
        public void AddEntry(string entryName, LabParticleIntroduceData data)
        {
            // A name that already exists is ignored without any signal, so the first value added
            // wins.
            if (!_LabPartInduceDataDict.ContainsKey(entryName))
            {
                _LabPartInduceDataDict.Add(entryName, data);
            }
        }
        /// <summary>
        /// 移除实验原理条目数据
        /// </summary>
        /// <param name="entryName">条目词条</param>
        public void RemoveEntry(string entryName)
        {
            if (_LabPartInduceDataDict.ContainsKey(entryName))
            {
                _LabPartInduceDataDict.Remove(entryName);
            }
        }
        /// <summary>
        /// 更新实验原理条目数据
        /// </summary>
        /// <param name="entryName">条目词条</param>
        /// <param name="data">新条目设置</param>
        public bool UpdateEntry(string entryName, LabParticleIntroduceData data)
        {
            // Returns false and adds nothing when the name is missing; use `AddOrUpdateEntry` to
            // insert.
            if (_LabPartInduceDataDict.ContainsKey(entryName))
            {
                _LabPartInduceDataDict[entryName] = data;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加或更新实验原理条目数据
        /// </summary>
        /// <param name="entryName">条目词条</param>
        /// <param name="data">条目设置</param>
        public void AddOrUpdateEntry(string entryName, LabParticleIntroduceData data)
        {
            // A new name is appended after the existing ones; an existing name keeps its position
            // and only its value changes.
            if (!_LabPartInduceDataDict.ContainsKey(entryName))
            {
                _LabPartInduceDataDict.Add(entryName, data);
            }
            else
            {
                UpdateEntry(entryName, data);
            }
        }

        /// <summary>
        /// 当前条目词条内容是否为空,如果不存在该词条也算内容为空
        /// </summary>
        /// <param name="entryName">条目词条</param>
        /// <returns></returns>
        public bool IsNullEntry(string entryName)
        {
            // Empty means any of these: the name is missing, there are no rows, or there is
            // exactly one row that is null or empty or holds a single null or `None` item. One row
            // with two `None` items, or two rows of any kind, counts as not empty.
            if (!Contains(entryName))
                return true;
            LabParticleIntroduceData data = GetEntry(entryName);
            if (data.ContentDataList == null || data.ContentDataList.Count == 0)
                return true;
            if (data.ContentDataList.Count == 1)
            {
                List<LabContentData> preconditionItemDatas = data.ContentDataList[0];
                if (preconditionItemDatas == null || preconditionItemDatas.Count == 0)
                {
                    return true;
                }
                if (preconditionItemDatas.Count == 1)
                {
                    if (preconditionItemDatas[0] == null || preconditionItemDatas[0].type == ContentType.None)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 获取条目词条中特定数据类型的数据
        /// </summary>
        /// <param name="entryName"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public List<string> GetEntryContent(string entryName, ContentType contentType)
        {
            // Returns null when the entry is missing or has no rows. Otherwise it flattens the
            // rows in order, collecting `ContentText` of items with the given type and skipping
            // empty texts, so the result can be an empty list. Rows and items must be non-null.
            LabParticleIntroduceData data = GetEntry(entryName);
            if (data == null)
            {
                return null;
            }
            if (data.ContentDataList == null || data.ContentDataList.Count < 1)
                return null;
            List<string> ret = new List<string>();
            for (int i = 0; i < data.ContentDataList.Count; i++)
            {
                List<LabContentData> preconditionItemDatas = data.ContentDataList[i];
                foreach (LabContentData itemData in preconditionItemDatas)
                {
                    if (itemData.type == contentType && !string.IsNullOrEmpty(itemData.ContentText))
                    {
                        ret.Add(itemData.ContentText);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 获取所有条目的词条
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllEntryName()
        {
            // Names come back in the dictionary's enumeration order, which is the order set by
            // `SetJsonData` or `SortEntries`.
            List<string> ret = new List<string>();
            foreach (KeyValuePair<string, LabParticleIntroduceData> pair in _LabPartInduceDataDict)
            {
                ret.Add(pair.Key);
            }
            return ret;
        }
        /// <summary>
        /// 按照传入的条目词条排列顺序排序
        /// </summary>
        /// <param name="itemList">条目词条列表</param>
        public void SortEntries(List<string> itemList)
        {
            // Names in `itemList` that have no entry are skipped, and entries whose names are not
            // in `itemList` are dropped. A name repeated in `itemList` makes `temp.Add` throw
            // `ArgumentException`. `itemList` must be non-null.
            Dictionary<string, LabParticleIntroduceData> temp = new Dictionary<string, LabParticleIntroduceData>();
            for (int i = 0; i < itemList.Count; i++)
            {
                LabParticleIntroduceData data;
                if (_LabPartInduceDataDict.TryGetValue(itemList[i], out data))
                {
                    temp.Add(itemList[i], data);
                }

            }
            // Clears the old dictionary before swapping in the new one, which empties any
            // reference previously handed out by `Entries`.
            _LabPartInduceDataDict.Clear();
            _LabPartInduceDataDict = temp;
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="introduceData"></param>
        public void SetJsonData(JsonData introduceData)
        {
            // Clears first, so input that is not an array, or an empty array, leaves the model
            // empty.
            _LabPartInduceDataDict.Clear();
            if (introduceData.IsArray && introduceData.Count > 0)
            {
                Dictionary<string, LabParticleIntroduceData> temp = new Dictionary<string, LabParticleIntroduceData>();
                for (int i = 0; i < introduceData.Count; i++)
                {
                    // Each element's `Title` becomes its key. Two elements with the same title
                    // make `temp.Add` throw, and because the model was already cleared and is
                    // filled only after this loop, the model is left empty.
                    LabParticleIntroduceData data = JsonMapper.ToObject<LabParticleIntroduceData>(introduceData[i].ToJson());
                    temp.Add(data.Title, data);
                }
                //手动调整载入的顺序
                List<string> titleOrder = new List<string>()
                            {
                            "实验目的",
                            "实验原理",
                            "实验误差",
                            "注意事项",
                            };
                // The four listed titles are placed first, in list order; a listed title with no
                // entry is skipped.
                foreach (string title in titleOrder)
                {
                    foreach (KeyValuePair<string, LabParticleIntroduceData> pair in temp)
                    {
                        LabParticleIntroduceData data = pair.Value;
                        if (data.Title == title)
                        {
                            _LabPartInduceDataDict.Add(data.Title, data);
                        }
                    }
                }
                // Remaining entries follow in their JSON order. Example: JSON titles [X,
                // second-listed, Y, first-listed] load as first-listed, second-listed, X, Y.
                foreach (KeyValuePair<string, LabParticleIntroduceData> pair in temp)
                {
                    if (_LabPartInduceDataDict.ContainsKey(pair.Key))
                    {
                        continue;
                    }
                    _LabPartInduceDataDict.Add(pair.Key, pair.Value);
                }

            }
        }
    }

    /// <summary>
    /// `ContentDataList` is a grid: each inner list is one row of content items. `IsNullEntry`,
    /// `GetEntryContent` and `SetOldData` read it row by row.
    /// </summary>
    public class LabParticleIntroduceData
    {
        public List<List<LabContentData>> ContentDataList = new List<List<LabContentData>>();
        public string Title = "";
        public int orderIndex = 0;
    }
    /// <summary>
    /// 条目内容的数据
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// `None` items count as no content in `IsNullEntry`.
        /// </summary>
        None = 0,
        Text,
        Image,
        Movie
    }
    /// <summary>
    /// 步骤数据
    /// </summary>
    [System.Serializable]
    public class StepData
    {
        /// <summary>
        /// Empty defaults; `SetOldData` compares `image` with "" to tell whether an image has been
        /// taken yet.
        /// </summary>
        public string title = "";
        public string content = "";
        public string image = "";
    }
    /// <summary>
    /// 步骤数据列表
    /// </summary>
    public class StepsDataModel
    {
        public List<StepData> list = new List<StepData>();
        /// <summary>
        /// 由旧的实验步骤条目生成步骤，每行一步：首个文本为标题，其余文本为内容，首张图片为图片
        /// </summary>
        /// <param name="data">实验步骤条目</param>
        public void SetOldData(LabParticleIntroduceData data)
        {
            // Clears first so the list holds only steps built from `data`; `data`, its rows and
            // their items must be non-null.
            list.Clear();
            foreach (List<LabContentData> row in data.ContentDataList)
            {
                StepData stepData = new StepData();
                List<string> texts = new List<string>();
                foreach (LabContentData item in row)
                {
                    // Only `Text` and `Image` items are used, and `Movie` and `None` items are
                    // dropped. The first image in a row wins because `image` stays "" until set;
                    // an image whose `ContentText` is "" leaves it open for a later one.
                    if (item.type == ContentType.Text)
                        texts.Add(item.ContentText);
                    else if (item.type == ContentType.Image && stepData.image == "")
                        stepData.image = item.ContentText;
                }
                // A row with no text still adds a step, with an empty title and content, so the
                // step count always equals the row count. Example: texts ["Step", "a", "b"] give
                // title "Step" and content "a\nb"; a single text gives `GetRange(1, 0)` and
                // content "".
                if (texts.Count > 0)
                {
                    stepData.title = texts[0];
                    stepData.content = string.Join("\n", texts.GetRange(1, texts.Count - 1));
                }
                list.Add(stepData);
            }
        }
    }
    /// <summary>
    /// Position, scale and four rotation components as separate floats; `LabObjectOldData1` fills
    /// it by field name through `JsonMapper`.
    /// </summary>
    public struct TransformInfo
    {
        public float PositionX;
        public float PositionY;
        public float PositionZ;
        public float ScaleX;
        public float ScaleY;
        public float ScaleZ;
        public float RotateX;
        public float RotateY;
        public float RotateZ;
        public float RotateW;
    }
    /// <summary>
    /// 2D layout data: a full `TransformInfo` plus anchors, size and pivot, each stored as a flat
    /// float.
    /// </summary>
    public struct Transform2DInfo
    {
        public TransformInfo transInfo;
        public float AnchorsMaxX;
        public float AnchorsMaxY;
        public float AnchorsMinX;
        public float AnchorsMinY;
        public float Height;
        public float Width;
        public float PivotX;
        public float PivotY;
    }
}
