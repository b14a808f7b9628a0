/*
 * Defines the 2.0.0 lab data as plain classes with public fields, so System.Text.Json reads and
 * writes them only when IncludeFields is set. A LabModel holds settings and a list of scenes, and
 * each scene holds placed equipment, template equipment, teaching info, steps and a camera. Fields
 * with initializers start as empty objects or lists, while the rest stay null until filled.
 */
using System.Collections.Generic;

namespace LabModel_2_0_0
{
    /// <summary>
    /// 2.0.0版本箱内数据
    /// </summary>
    public class LabModel
    {
        /// <summary>
        /// Starts empty, and CompareVersion reports no match between "2.0.0" and an empty string,
        /// as the tests check.
        /// </summary>
        public string version = "";
        /// <summary>
        /// 当前箱景Id
        /// </summary>
        public int currentSceneID;
        /// <summary>
        /// Each settings group is created up front, so a new model already serializes a complete
        /// settings tree of default values rather than nulls.
        /// </summary>
        public SettingModel settingModel = new SettingModel();
        public List<SceneModel> labScenes = new List<SceneModel>();
    }

    #region 系统设置
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SettingModel
    {
        public CommonSetting commonSetting = new CommonSetting();
        public CircuitSetting circuitSetting = new CircuitSetting();
        public ElectromagnetismSetting electromagnetismSetting = new ElectromagnetismSetting();
        public OpticsSetting opticsSetting = new OpticsSetting();
        public DynamicsSetting dynamicsSetting = new DynamicsSetting();
        public TimeControlSetting timeControlSetting = new TimeControlSetting();
        public ChemistrySettingData chemistrySettingData = new ChemistrySettingData();
    }
    /// <summary>
    /// 通用设置
    /// </summary>
    public class CommonSetting
    {
        public string moKuai = "";
        public bool qiDongYinXiao;
        public bool shiJianKongZhi;
        public float suoFangBiLi;
        public bool xianShiDuShu;
        public bool xianShiSunHuai;
        public bool xianShiXuHao;
        public bool xuanZhongGuanChaChuangKou;
    }
    /// <summary>
    /// 电路设置
    /// </summary>
    public class CircuitSetting
    {
        public bool playerXianShiDaoXianDianLiu;
        public bool xianShiDaoXianDianLiu;
    }
    /// <summary>
    /// 电磁设置
    /// </summary>
    public class ElectromagnetismSetting
    {
        public bool playerXianShiCiGanXian;
        public bool playerXianShiDengShiXian;
        public bool playerXianShiDianChangXian;
        public bool xianShiCiGanXian;
        public bool xianShiDengShiXian;
        public bool xianShiDianChangXian;
    }
    /// <summary>
    /// 光学设置
    /// </summary>
    public class OpticsSetting
    {
        public bool playerXianShiChengXiang;
        public bool playerXianShiFanSheGuangXian;
        public bool playerXianShiGuangLuFangXiang;
        public bool playerXianShiJiaoDu;
        public bool xianShiChengXiang;
        public bool xianShiFanSheGuangXian;
        public bool xianShiGuangLuFangXiang;
        public bool xianShiJiaoDu;
    }
    /// <summary>
    /// 力学设置，含轨迹数据
    /// </summary>
    public class DynamicsSetting
    {
        public bool kongQiZuLi;
        public bool playerKongQiZuLi;
        public bool playerYunDongGuiJi;
        public bool playerZhongLiJiaSuDu;
        public bool yunDongGuiJi;
        public float zhongLiJiaSuDu;
        /// <summary>
        /// Initialized like the settings groups, so trajectory data is present even when unset; the
        /// sample lab gives type 2, stepTime 0.25, colorType 1 and patternType 3.
        /// </summary>
        public TrajactoryData trajactoryData = new TrajactoryData();
    }
    /// <summary>
    /// 轨迹数据
    /// </summary>
    public class TrajactoryData
    {
        public int type;
        public float stepTime;
        public int colorType;
        public int patternType;
    }
    /// <summary>
    /// 时间控制设置
    /// </summary>
    public class TimeControlSetting
    {
        public RunningStateData stateData = new RunningStateData();
    }
    /// <summary>
    /// 运行状态数据
    /// </summary>
    public class RunningStateData
    {
        public int state;
        public float speed;
        /// <summary>
        /// PointData is a struct, so this is never null and defaults to (0, 0, 0); the sample
        /// converts to (1, 0.5, -2).
        /// </summary>
        public PointData point;
    }
    public struct PointData
    {
        public float x;
        public float y;
        public float z;
    }
    /// <summary>
    /// 化学设置
    /// </summary>
    public class ChemistrySettingData
    {
        public bool XianShiWenDu;
        public bool PlayerXianShiWenDu;
        public bool XianShiTiJi;
        public bool PlayerXianShiTiJi;
        public bool XianShiMoEr;
        public bool PlayerXianShiMoEr;
        public bool XianShiHuaXueFangChengShi;
        public bool PlayerXianShiHuaXueFangChengShi;
        public bool XianShiNongDu;
        public bool PlayerXianShiNongDu;
        public bool XianShiZhiLiang;
        public bool PlayerXianShiZhiLiang;
    }
    #endregion

    #region 箱景
    /// <summary>
    /// 箱景
    /// </summary>
    public class SceneModel
    {
        public int ID;
        /// <summary>
        /// 1.x的InduceData原文
        /// </summary>
        public string induceData;
        public EquipObjectModel equipObjectModel = new EquipObjectModel();
        public EquipmentTemplateModel equipmentTemplateModel = new EquipmentTemplateModel();
        /// <summary>
        /// Unlike the two equipment models above, these three have no initializer and are null in a
        /// new scene, so code reading them must check for null first.
        /// </summary>
        public TeachInfoModel teachInfoModel;
        public StepsDataModel stepsDataModel;
        public CameraModel cameraModel;
    }
    /// <summary>
    /// 实体数据（摆放器材）
    /// </summary>
    public class EquipObjectModel
    {
        /// <summary>
        /// Slave items of a group are nested in their master's groupData instead of being listed
        /// here; in the sample the bulb sits under the switch's group, leaving two entries.
        /// </summary>
        public List<EquipObjectData> listEquipObjectData = new List<EquipObjectData>();
    }
    public class EquipObjectData
    {
        public EquipData equipData = new EquipData();
        public bool isFixed;
    }
    /// <summary>
    /// 虚拟数据（列表器材）
    /// </summary>
    public class EquipmentTemplateModel
    {
        public List<EquipTemplateData> listEquipTemplateData = new List<EquipTemplateData>();
    }
    /// <summary>
    /// Unlike EquipObjectData, equipData has no initializer, so a template entry starts with null
    /// equipment data.
    /// </summary>
    public class EquipTemplateData
    {
        public EquipType equipType;
        public int numCount;
        public bool isNotLimit;
        public bool isFixed;
        public EquipData equipData;
    }
    /// <summary>
    /// ParticalEquip is the only member and the enum's zero value, so a new template entry has this
    /// type until it is set otherwise.
    /// </summary>
    public enum EquipType
    {
        ParticalEquip
    }
    /// <summary>
    /// 器材数据
    /// </summary>
    public class EquipData
    {
        /// <summary>
        /// The tests expect conversion to give even an item of unknown format a non-empty GUID, and
        /// expect the same value back under the 1.x GUID key.
        /// </summary>
        public string GUID;
        /// <summary>
        /// A struct held in a field, so callers can change one coordinate in place through
        /// equipData.transformInfo.posX; a property returning a struct would not allow that
        /// assignment.
        /// </summary>
        public TransformInfo transformInfo;
        public ItemData itemData = new ItemData();
        /// <summary>
        /// 组合，器材为master时才有
        /// </summary>
        public GroupData groupData;
    }
    /// <summary>
    /// Its default value is all zeros, scale fields included, so a transform that is never set has
    /// scale 0 on every axis.
    /// </summary>
    public struct TransformInfo
    {
        public float posX;
        public float posY;
        public float posZ;
        public float rotateW;
        public float rotateX;
        public float rotateY;
        public float rotateZ;
        public float scaleX;
        public float scaleY;
        public float scaleZ;
    }
    public class ItemData
    {
        public int labObjType;
        public string numberText;
        public string classAndABName;
        public CommonJsonData commonJsonData = new CommonJsonData();
    }
    /// <summary>
    /// 1.x的器材记录原文
    /// </summary>
    public class CommonJsonData
    {
        public string jsonData;
    }
    /// <summary>
    /// 组合
    /// </summary>
    public class GroupData
    {
        public int groupID;
        /// <summary>
        /// An enum field holds any int, so the carried-over 1.x integer is kept whether or not it
        /// names a member; the sample's value reads back as 1 through an int cast.
        /// </summary>
        public DelStrategy delStrategy;
        /// <summary>
        /// Holds EquipData rather than EquipObjectData, so a slave item has its own transform and
        /// item data but no isFixed flag.
        /// </summary>
        public List<EquipData> listSlaveItem = new List<EquipData>();
    }
    /// <summary>
    /// 组合的级联删除策略，取值沿用1.x的GroupConf.DelStrategy
    /// </summary>
    public enum DelStrategy
    {
    }
    #endregion

    #region 教学信息、步骤、相机
    public class TeachInfoModel
    {
        public List<TestPointData> listTeachInfoData = new List<TestPointData>();
        /// <summary>
        /// 实验步骤的图片
        /// </summary>
        public DiagramInfoData diagramInfo;
    }
    /// <summary>
    /// 实验原理条目
    /// </summary>
    public class TestPointData
    {
        public string title;
        public List<string> contents = new List<string>();
        public List<string> images = new List<string>();
        public List<string> movies = new List<string>();
    }
    public class DiagramInfoData
    {
        public List<string> images = new List<string>();
    }
    public class StepsDataModel
    {
        public List<StepData> listStepData = new List<StepData>();
    }
    public class StepData
    {
        public string title;
        public string content;
        public string image;
    }
    public class CameraModel
    {
        public int ID;
        public bool isValid;
        public float distance;
        public float fieldOfView;
        public float posX;
        public float posY;
        public float posZ;
        public float eulerAngleX;
        public float eulerAngleY;
        public float eulerAngleZ;
    }
    #endregion
}
