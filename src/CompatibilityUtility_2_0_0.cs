/*
 * Helpers that the 1.x-to-2.0.0 conversion uses to rebuild composite groups inside one converted
 * SceneModel. The two Get methods scan a scene's object list or template list in order and return
 * the first entry whose equipData.GUID equals the given GUID, or null when none does. The two Add
 * methods attach a child's EquipData to a parent's group, creating the GroupData on first use. The
 * caller then removes the child from the scene's top-level list.
 */
using LabModel_2_0_0;
using LitJson;

namespace LabDataConvert
{
    public static class CompatibilityUtility_2_0_0
    {
        /// <summary>
        /// 实体数据
        /// </summary>
        /// <param name="sceneModel">保存旧备数据场景模型</param>
        /// <param name="masterGUID">实体数据master</param>
        /// <returns></returns>
        public static EquipObjectData GetEquipObjectData(SceneModel sceneModel, string masterGUID)
        {
            // Linear search where the first match wins, so with duplicate GUIDs the later entries
            // are never returned. A null GUID matches only an entry whose GUID is also null.
            for (int i = 0; i < sceneModel.equipObjectModel.listEquipObjectData.Count; ++i)
            {
                if (sceneModel.equipObjectModel.listEquipObjectData[i].equipData.GUID == masterGUID)
                {
                    return sceneModel.equipObjectModel.listEquipObjectData[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 虚拟数据
        /// </summary>
        /// <param name="sceneModel">保存旧备数据场景模型</param>
        /// <param name="masterGUID">虚拟数据master</param>
        /// <returns></returns>
        public static EquipTemplateData GetEquipTemplateData(SceneModel sceneModel, string masterGUID)
        {
            // Same search over the template list. The object and template lists are searched
            // independently, so one GUID can be found in both.
            for (int i = 0; i < sceneModel.equipmentTemplateModel.listEquipTemplateData.Count; ++i)
            {
                if (sceneModel.equipmentTemplateModel.listEquipTemplateData[i].equipData.GUID == masterGUID)
                {
                    return sceneModel.equipmentTemplateModel.listEquipTemplateData[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 修正，在实体数据中，添加子对象
        /// </summary>
        /// <param name="parent">实体数据的父对象</param>
        /// <param name="groupID">组合ID</param>
        /// <param name="child">子对象</param>
        /// <param name="delStrategy">组合的级联删除策略</param>
        public static void AddEquipObjectData(EquipObjectData parent, int groupID, EquipObjectData child, DelStrategy delStrategy)
        {
            // Does nothing unless both sides exist, so a GUID lookup that returned null is
            // silently skipped.
            if (parent != null && child != null)
            {
                if (parent.equipData.groupData == null)
                {
                    parent.equipData.groupData = new GroupData();
                }
                // groupID and delStrategy are overwritten on every call while listSlaveItem keeps
                // growing. A parent added to by calls with IDs 3 and then 5 ends with groupID 5
                // and two slaves.
                parent.equipData.groupData.delStrategy = delStrategy;
                parent.equipData.groupData.groupID = groupID;
                parent.equipData.groupData.listSlaveItem.Add(child.equipData);
            }
        }
        /// <summary>
        /// 修正，在虚拟实体数据中，添加子对象
        /// </summary>
        /// <param name="parent">虚拟实体数据的父对象</param>
        /// <param name="groupID">组合ID</param>
        /// <param name="child">子对象</param>
        /// <param name="delStrategy">组合的级联删除策略</param>
        public static void AddEquipTemplateData(EquipTemplateData parent, int groupID, EquipTemplateData child, DelStrategy delStrategy)
        {
            // Same rules as AddEquipObjectData, applied to template data.
            if (parent != null && child != null)
            {
                if (parent.equipData.groupData == null)
                {
                    parent.equipData.groupData = new GroupData();
                }
                parent.equipData.groupData.delStrategy = delStrategy;
                parent.equipData.groupData.groupID = groupID;
                parent.equipData.groupData.listSlaveItem.Add(child.equipData);
            }
        }
    }
}
