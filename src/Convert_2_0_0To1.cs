/*
 * Writes a LabModel back out as 1.x JsonData, using the keys Convert_1To2_0_0 reads. Convert
 * stamps version "1.0.0" and a creation time, then fills SystemSetting and LabScenes in place
 * through setSystemSetting and setLabScenes. Grouped entries are flattened again: each master is
 * followed by its slaves in LabObjects or ParticleEquipment, and its group becomes one entry in
 * the scene's Composites. Item records start from the 1.x text kept in commonJsonData, so keys
 * stored there but absent from the model are written back as they were.
 */
using LabModel_2_0_0;
using LitJson;
using System;

public static class Convert_2_0_0To1
{
    public static JsonData Convert(LabModel labModel)
    {
        JsonData jsonData = new JsonData();
        //整体jsonData设置
        jsonData["version"] = "1.0.0";
        // DateTime.Now is local time, and in a custom format the "/" stands for the current
        // culture's date separator.
        jsonData["createTime"] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        //当前箱景Id
        jsonData["CurrentSceneID"] = labModel.currentSceneID;
        //系统设置
        setSystemSetting(ref jsonData, labModel);
        //箱景内容
        setLabScenes(ref jsonData, labModel);
        return jsonData;
    }
    /// <summary>
    /// Writes into the node returned by jsonData["SystemSetting"] rather than assigning a new one.
    /// It therefore relies on that read giving a child that stays attached to jsonData; the ref
    /// parameter is never reassigned.
    /// </summary>
    static private void setSystemSetting(ref JsonData jsonData, LabModel labModel)
    {
        JsonData settingData = jsonData["SystemSetting"];
        SettingModel settingModel = labModel.settingModel;
        settingData["MKXZ"] = settingModel.commonSetting.moKuai;
        settingData["QDYX"] = settingModel.commonSetting.qiDongYinXiao;
        settingData["SJKZ"] = settingModel.commonSetting.shiJianKongZhi;
        settingData["SZDX"] = settingModel.commonSetting.suoFangBiLi;
        settingData["XSDS"] = settingModel.commonSetting.xianShiDuShu;
        settingData["XSSH"] = settingModel.commonSetting.xianShiSunHuai;
        settingData["XSXH"] = settingModel.commonSetting.xianShiXuHao;
        //无 XuanZhongGuanChaChuangKou

        settingData["PXSDXDL"] = settingModel.circuitSetting.playerXianShiDaoXianDianLiu;
        settingData["XSDXDL"] = settingModel.circuitSetting.xianShiDaoXianDianLiu;

        settingData["PXSCGX"] = settingModel.electromagnetismSetting.playerXianShiCiGanXian;
        settingData["PXSDSX"] = settingModel.electromagnetismSetting.playerXianShiDengShiXian;
        settingData["PXSDCX"] = settingModel.electromagnetismSetting.playerXianShiDianChangXian;
        settingData["XSCGX"] = settingModel.electromagnetismSetting.xianShiCiGanXian;
        settingData["XSDSX"] = settingModel.electromagnetismSetting.xianShiDengShiXian;
        settingData["XSDCX"] = settingModel.electromagnetismSetting.xianShiDianChangXian;

        settingData["PXSCX"] = settingModel.opticsSetting.playerXianShiChengXiang;
        settingData["PXSFSGX"] = settingModel.opticsSetting.playerXianShiFanSheGuangXian;
        settingData["PXSGLFX"] = settingModel.opticsSetting.playerXianShiGuangLuFangXiang;
        settingData["PXSJD"] = settingModel.opticsSetting.playerXianShiJiaoDu;
        settingData["XSCX"] = settingModel.opticsSetting.xianShiChengXiang;
        settingData["XSFSGX"] = settingModel.opticsSetting.xianShiFanSheGuangXian;
        settingData["XSGLFX"] = settingModel.opticsSetting.xianShiGuangLuFangXiang;
        settingData["XSJD"] = settingModel.opticsSetting.xianShiJiaoDu;

        settingData["KQZL"] = settingModel.dynamicsSetting.kongQiZuLi;
        settingData["PKQZL"] = settingModel.dynamicsSetting.playerKongQiZuLi;
        settingData["PYDGJ"] = settingModel.dynamicsSetting.playerYunDongGuiJi;
        settingData["PZLJSD"] = settingModel.dynamicsSetting.playerZhongLiJiaSuDu;
        settingData["YDGJ"] = settingModel.dynamicsSetting.yunDongGuiJi;
        settingData["ZLJSD"] = settingModel.dynamicsSetting.zhongLiJiaSuDu;
        //轨迹数据在dynamicsSetting内
        var tra = settingModel.dynamicsSetting.trajactoryData;
        // TrajactoryData and RunningStateData are written as fresh nested objects under the key
        // names the forward conversion reads, with stepTime going back under TraSpeed.
        settingData["TrajactoryData"] = new JsonData();
        settingData["TrajactoryData"]["TraType"] = tra.type;
        settingData["TrajactoryData"]["TraSpeed"] = tra.stepTime;
        settingData["TrajactoryData"]["TraColorType"] = tra.colorType;
        settingData["TrajactoryData"]["PatternType"] = tra.patternType;

        var run = settingModel.timeControlSetting.stateData;
        settingData["RunningStateData"] = new JsonData();
        settingData["RunningStateData"]["State"] = run.state;
        settingData["RunningStateData"]["Speed"] = run.speed;
        settingData["RunningStateData"]["Point"] = new JsonData();
        settingData["RunningStateData"]["Point"]["x"] = run.point.x;
        settingData["RunningStateData"]["Point"]["y"] = run.point.y;
        settingData["RunningStateData"]["Point"]["z"] = run.point.z;
    }
    static private void setLabScenes(ref JsonData jsonData, LabModel labModel)
    {
        // Each scene becomes one object appended to LabScenes, in labScenes order.
        JsonData labScenesData = jsonData["LabScenes"];
        foreach (SceneModel sceneModel in labModel.labScenes)
        {
            JsonData sceneData = new JsonData();
            sceneData["ID"] = sceneModel.ID;
            //实体数据，组合内的从属器材写在主器材之后
            JsonData labObjects = sceneData["LabObjects"];
            // A single Composites array per scene collects groups from both scene objects and
            // templates.
            JsonData composites = sceneData["Composites"];
            foreach (EquipObjectData equipObjectData in sceneModel.equipObjectModel.listEquipObjectData)
            {
                JsonData labObject = getLabObject(equipObjectData.equipData);
                // isFixed is written on the master's record only; slave records go out with
                // whatever their stored text holds.
                labObject["isFixed"] = equipObjectData.isFixed;
                labObjects.Add(labObject);
                GroupData groupData = equipObjectData.equipData.groupData;
                if (groupData != null)
                {
                    foreach (EquipData slave in groupData.listSlaveItem)
                    {
                        labObjects.Add(getLabObject(slave));
                    }
                    composites.Add(getComposite(equipObjectData.equipData));
                }
            }
            //虚拟数据，组合内的从属器材沿用主器材的数量设置
            JsonData particleEquipment = sceneData["ParticleEquipment"];
            foreach (EquipTemplateData equipTemplateData in sceneModel.equipmentTemplateModel.listEquipTemplateData)
            {
                // Slaves are written with the master's template, so they take its numCount,
                // isNotLimit and isFixed while keeping their own GUID and item record.
                particleEquipment.Add(getParticleEquipment(equipTemplateData, equipTemplateData.equipData));
                GroupData groupData = equipTemplateData.equipData.groupData;
                if (groupData != null)
                {
                    foreach (EquipData slave in groupData.listSlaveItem)
                    {
                        particleEquipment.Add(getParticleEquipment(equipTemplateData, slave));
                    }
                    composites.Add(getComposite(equipTemplateData.equipData));
                }
            }
            if (!string.IsNullOrEmpty(sceneModel.induceData))
            {
                // induceData is the raw text kept by the forward conversion, and it is parsed back
                // into a JSON tree here. An empty string writes no InduceData.
                sceneData["InduceData"] = JsonMapper.ToObject(sceneModel.induceData);
            }
            CameraModel cameraModel = sceneModel.cameraModel;
            if (cameraModel != null)
            {
                JsonData cameraData = sceneData["LabCameraData"];
                cameraData["ID"] = cameraModel.ID;
                cameraData["IsVaild"] = cameraModel.isValid;
                cameraData["Distance"] = cameraModel.distance;
                cameraData["FieldOfView"] = cameraModel.fieldOfView;
                // Three Add calls per array write x, y and z in the element order the forward
                // conversion reads as indexes 0 to 2.
                cameraData["Position"].Add(cameraModel.posX);
                cameraData["Position"].Add(cameraModel.posY);
                cameraData["Position"].Add(cameraModel.posZ);
                cameraData["EulerAngles"].Add(cameraModel.eulerAngleX);
                cameraData["EulerAngles"].Add(cameraModel.eulerAngleY);
                cameraData["EulerAngles"].Add(cameraModel.eulerAngleZ);
            }
            labScenesData.Add(sceneData);
        }
    }
    /// <summary>
    /// 器材的1.x记录，没有记录时从空记录开始，写入模型中的值
    /// </summary>
    static private JsonData getRecord(ItemData itemData)
    {
        // The stored 1.x text decides every other key, but ClassAndABName, NumberText and
        // LabObjectType are overwritten from the model so changes made in 2.0.0 are kept.
        string record = itemData.commonJsonData.jsonData;
        JsonData recordData = string.IsNullOrEmpty(record) ? new JsonData() : JsonMapper.ToObject(record);
        recordData["ClassAndABName"] = itemData.classAndABName;
        recordData["NumberText"] = itemData.numberText;
        recordData["LabObjectType"] = itemData.labObjType;
        return recordData;
    }
    static private JsonData getLabObject(EquipData equipData)
    {
        JsonData labObject = getRecord(equipData.itemData);
        labObject["GUID"] = equipData.GUID;
        //有DataType的记录用transformInfo，否则用TransformInfo
        JsonData transformData = labObject[labObject.ContainsKey("DataType") ? "transformInfo" : "TransformInfo"];
        TransformInfo transform = equipData.transformInfo;
        transformData["PositionX"] = transform.posX;
        transformData["PositionY"] = transform.posY;
        transformData["PositionZ"] = transform.posZ;
        transformData["ScaleX"] = transform.scaleX;
        transformData["ScaleY"] = transform.scaleY;
        transformData["ScaleZ"] = transform.scaleZ;
        transformData["RotateX"] = transform.rotateX;
        transformData["RotateY"] = transform.rotateY;
        transformData["RotateZ"] = transform.rotateZ;
        transformData["RotateW"] = transform.rotateW;
        return labObject;
    }
    static private JsonData getParticleEquipment(EquipTemplateData equipTemplateData, EquipData equipData)
    {
        // Unlike a scene object, a particle entry is rebuilt from scratch around the record, which
        // goes under LabObjectData with DataType fixed to LabEquipmentData.
        JsonData particle = new JsonData();
        particle["DataType"] = "LabEquipmentData";
        particle["GUID"] = equipData.GUID;
        particle["numCount"] = equipTemplateData.numCount;
        particle["isNotLimit"] = equipTemplateData.isNotLimit;
        particle["isFixed"] = equipTemplateData.isFixed;
        particle["LabObjectData"] = getRecord(equipData.itemData);
        return particle;
    }
    static private JsonData getComposite(EquipData master)
    {
        JsonData composite = new JsonData();
        // Called only for a master whose groupData is set. Slaves are written in group order as
        // objects holding just an id, the shape the forward conversion reads from Slaves.
        composite["GroupId"] = master.groupData.groupID;
        composite["GroupConf"]["DelStrategy"] = (int)master.groupData.delStrategy;
        composite["Master"]["id"] = master.GUID;
        JsonData slaves = composite["Slaves"];
        foreach (EquipData slave in master.groupData.listSlaveItem)
        {
            JsonData slaveData = new JsonData();
            slaveData["id"] = slave.GUID;
            slaves.Add(slaveData);
        }
        return composite;
    }
}
