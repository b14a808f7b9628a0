/*
 * Builds a version "2.0.0" LabModel from a 1.x save held as LitJson JsonData. The current scene ID
 * and each abbreviated system-setting key are copied only when present, so absent keys keep the
 * new model's defaults. Scenes go through three passes that share the newLabScenes list, indexed
 * like the old LabScenes array. The first pass converts objects, particle templates, teaching
 * info, steps and camera for each scene; the second reads Composites and folds slave entries into
 * their master's group; the third raises template counts of 0 to 1.
 */
using LabModel_2_0_0;
using LitJson;
using System;
using System.Collections.Generic;
using LabDataConvert;
using TransformInfo = LabModel_2_0_0.TransformInfo;

public static class Convert_1To2_0_0
{
    public static LabModel Convert(JsonData oldData)
    {
        // A null input gives null rather than an empty model.
        if (oldData == null)
        {
            return null;
        }
        LabModel newModel = new LabModel();

        // The fixed version text keeps major 2, which is what CompatibilityUtility.ConvertData
        // tests for on a 2.x model.
        newModel.version = "2.0.0";

        //SaveLabScene的CurrentSceneID ===> LabModel_2_0_0.currentSceneID
        if (oldData.ContainsKey("CurrentSceneID"))
        {
            // The explicit cast goes through LitJson's JsonData conversion, which expects an
            // integer node here.
            newModel.currentSceneID = (int)oldData["CurrentSceneID"];
        }
        //SaveLabScene的SystemSetting
        if (oldData.ContainsKey("SystemSetting"))
        {
            // Keys in this block are short codes, and each is tested with ContainsKey before it is
            // read. An old save that lacks a setting therefore leaves that SettingModel field at
            // its default.
            JsonData sysSetting = oldData["SystemSetting"];

            SettingModel settingModel = new SettingModel();

            if (sysSetting.ContainsKey("MKXZ")) settingModel.commonSetting.moKuai = sysSetting["MKXZ"].AsString;
            if (sysSetting.ContainsKey("QDYX")) settingModel.commonSetting.qiDongYinXiao = sysSetting["QDYX"].AsBool;
            if (sysSetting.ContainsKey("SJKZ")) settingModel.commonSetting.shiJianKongZhi = sysSetting["SJKZ"].AsBool;
            if (sysSetting.ContainsKey("SZDX")) settingModel.commonSetting.suoFangBiLi = sysSetting["SZDX"].AsFloat;
            if (sysSetting.ContainsKey("XSDS")) settingModel.commonSetting.xianShiDuShu = sysSetting["XSDS"].AsBool;
            if (sysSetting.ContainsKey("XSSH")) settingModel.commonSetting.xianShiSunHuai = sysSetting["XSSH"].AsBool;
            if (sysSetting.ContainsKey("XSXH")) settingModel.commonSetting.xianShiXuHao = sysSetting["XSXH"].AsBool;
            if (sysSetting.ContainsKey("XuanZhongGuanChaChuangKou")) settingModel.commonSetting.xuanZhongGuanChaChuangKou = sysSetting["XuanZhongGuanChaChuangKou"].AsBool;

            if (sysSetting.ContainsKey("PXSDXDL")) settingModel.circuitSetting.playerXianShiDaoXianDianLiu = sysSetting["PXSDXDL"].AsBool;
            if (sysSetting.ContainsKey("XSDXDL")) settingModel.circuitSetting.xianShiDaoXianDianLiu = sysSetting["XSDXDL"].AsBool;

            if (sysSetting.ContainsKey("PXSCGX")) settingModel.electromagnetismSetting.playerXianShiCiGanXian = sysSetting["PXSCGX"].AsBool;
            if (sysSetting.ContainsKey("PXSDSX")) settingModel.electromagnetismSetting.playerXianShiDengShiXian = sysSetting["PXSDSX"].AsBool;
            if (sysSetting.ContainsKey("PXSDCX")) settingModel.electromagnetismSetting.playerXianShiDianChangXian = sysSetting["PXSDCX"].AsBool;
            if (sysSetting.ContainsKey("XSCGX")) settingModel.electromagnetismSetting.xianShiCiGanXian = sysSetting["XSCGX"].AsBool;
            if (sysSetting.ContainsKey("XSDSX")) settingModel.electromagnetismSetting.xianShiDengShiXian = sysSetting["XSDSX"].AsBool;
            if (sysSetting.ContainsKey("XSDCX")) settingModel.electromagnetismSetting.xianShiDianChangXian = sysSetting["XSDCX"].AsBool;

            if (sysSetting.ContainsKey("PXSCX")) settingModel.opticsSetting.playerXianShiChengXiang = sysSetting["PXSCX"].AsBool;
            if (sysSetting.ContainsKey("PXSFSGX")) settingModel.opticsSetting.playerXianShiFanSheGuangXian = sysSetting["PXSFSGX"].AsBool;
            if (sysSetting.ContainsKey("PXSGLFX")) settingModel.opticsSetting.playerXianShiGuangLuFangXiang = sysSetting["PXSGLFX"].AsBool;
            if (sysSetting.ContainsKey("PXSJD")) settingModel.opticsSetting.playerXianShiJiaoDu = sysSetting["PXSJD"].AsBool;
            if (sysSetting.ContainsKey("XSCX")) settingModel.opticsSetting.xianShiChengXiang = sysSetting["XSCX"].AsBool;
            if (sysSetting.ContainsKey("XSFSGX")) settingModel.opticsSetting.xianShiFanSheGuangXian = sysSetting["XSFSGX"].AsBool;
            if (sysSetting.ContainsKey("XSGLFX")) settingModel.opticsSetting.xianShiGuangLuFangXiang = sysSetting["XSGLFX"].AsBool;
            if (sysSetting.ContainsKey("XSJD")) settingModel.opticsSetting.xianShiJiaoDu = sysSetting["XSJD"].AsBool;

            if (sysSetting.ContainsKey("KQZL")) settingModel.dynamicsSetting.kongQiZuLi = sysSetting["KQZL"].AsBool;
            if (sysSetting.ContainsKey("PKQZL")) settingModel.dynamicsSetting.playerKongQiZuLi = sysSetting["PKQZL"].AsBool;
            if (sysSetting.ContainsKey("PYDGJ")) settingModel.dynamicsSetting.playerYunDongGuiJi = sysSetting["PYDGJ"].AsBool;
            if (sysSetting.ContainsKey("PZLJSD")) settingModel.dynamicsSetting.playerZhongLiJiaSuDu = sysSetting["PZLJSD"].AsBool;
            if (sysSetting.ContainsKey("YDGJ")) settingModel.dynamicsSetting.yunDongGuiJi = sysSetting["YDGJ"].AsBool;
            if (sysSetting.ContainsKey("ZLJSD")) settingModel.dynamicsSetting.zhongLiJiaSuDu = sysSetting["ZLJSD"].AsFloat;
            // Unlike the flat keys, the four trajectory sub-keys are read without ContainsKey. A
            // TrajactoryData block is therefore expected to carry TraType, TraSpeed, TraColorType
            // and PatternType, and TraSpeed lands in stepTime.
            if (sysSetting.ContainsKey("TrajactoryData"))
            {
                JsonData tra = sysSetting["TrajactoryData"];
                settingModel.dynamicsSetting.trajactoryData.type = tra["TraType"].AsInt;
                settingModel.dynamicsSetting.trajactoryData.stepTime = tra["TraSpeed"].AsFloat;
                settingModel.dynamicsSetting.trajactoryData.colorType = tra["TraColorType"].AsInt;
                settingModel.dynamicsSetting.trajactoryData.patternType = tra["PatternType"].AsInt;
            }

            // The same applies to RunningStateData: once the block exists, State, Speed and a
            // Point object with x, y and z must all be present.
            if (sysSetting.ContainsKey("RunningStateData"))
            {
                JsonData run = sysSetting["RunningStateData"];
                settingModel.timeControlSetting.stateData.state = run["State"].AsInt;
                settingModel.timeControlSetting.stateData.speed = run["Speed"].AsFloat;
                settingModel.timeControlSetting.stateData.point.x = run["Point"]["x"].AsFloat;
                settingModel.timeControlSetting.stateData.point.y = run["Point"]["y"].AsFloat;
                settingModel.timeControlSetting.stateData.point.z = run["Point"]["z"].AsFloat;
            }

            if (sysSetting.ContainsKey("XSWD")) settingModel.chemistrySettingData.XianShiWenDu = sysSetting["XSWD"].AsBool;
            if (sysSetting.ContainsKey("PXSWD")) settingModel.chemistrySettingData.PlayerXianShiWenDu = sysSetting["PXSWD"].AsBool;
            if (sysSetting.ContainsKey("XSTJ")) settingModel.chemistrySettingData.XianShiTiJi = sysSetting["XSTJ"].AsBool;
            if (sysSetting.ContainsKey("PXSTJ")) settingModel.chemistrySettingData.PlayerXianShiTiJi = sysSetting["PXSTJ"].AsBool;
            if (sysSetting.ContainsKey("XSME")) settingModel.chemistrySettingData.XianShiMoEr = sysSetting["XSME"].AsBool;
            if (sysSetting.ContainsKey("PXSME")) settingModel.chemistrySettingData.PlayerXianShiMoEr = sysSetting["PXSME"].AsBool;
            if (sysSetting.ContainsKey("XSHXFCS")) settingModel.chemistrySettingData.XianShiHuaXueFangChengShi = sysSetting["XSHXFCS"].AsBool;
            if (sysSetting.ContainsKey("PXSHXFCS")) settingModel.chemistrySettingData.PlayerXianShiHuaXueFangChengShi = sysSetting["PXSHXFCS"].AsBool;
            if (sysSetting.ContainsKey("XSND")) settingModel.chemistrySettingData.XianShiNongDu = sysSetting["XSND"].AsBool;
            if (sysSetting.ContainsKey("PXSND")) settingModel.chemistrySettingData.PlayerXianShiNongDu = sysSetting["PXSND"].AsBool;
            if (sysSetting.ContainsKey("XSZL")) settingModel.chemistrySettingData.XianShiZhiLiang = sysSetting["XSZL"].AsBool;
            if (sysSetting.ContainsKey("PXSZL")) settingModel.chemistrySettingData.PlayerXianShiZhiLiang = sysSetting["PXSZL"].AsBool;


            // settingModel is assigned only when SystemSetting exists; otherwise newModel keeps
            // the settingModel LabModel was constructed with.
            newModel.settingModel = settingModel;
        }
        //SaveLabScene的LabScenes
        if (oldData.ContainsKey("LabScenes"))
        {
            JsonData oldLabScenes = oldData["LabScenes"];
            // A missing, non-array or empty LabScenes leaves newModel.labScenes untouched and
            // skips all three passes below.
            if (oldLabScenes.IsArray && oldLabScenes.Count > 0)
            {
                List<SceneModel> newLabScenes = new List<SceneModel>();
                int sceneCount = oldLabScenes.Count;
                //型一轮循环，对每一个event解析出对象
                for (int i = 0; i < sceneCount; i++)
                {
                    JsonData oldSceneData = oldLabScenes[i];
                    // First pass: one SceneModel per old scene, built from that scene's data
                    // alone.
                    SceneModel newSceneModel = new SceneModel();
                    EquipObjectModel equipObjectModel = new EquipObjectModel();
                    EquipmentTemplateModel equipmentTemplateModel = new EquipmentTemplateModel();

                    //解析ID
                    if (oldSceneData.ContainsKey("ID"))
                    {
                        newSceneModel.ID = (int)oldSceneData["ID"];
                    }
                    //解析InduceData
                    if (oldSceneData.ContainsKey("InduceData"))
                    {
                        // InduceData is kept here as raw JSON text and is also parsed further down
                        // into teaching info and steps, so one source feeds three fields.
                        newSceneModel.induceData = oldSceneData["InduceData"].ToJson();
                    }
                    //解析LabObjects
                    if (oldSceneData.ContainsKey("LabObjects"))
                    {
                        JsonData oldLabObjects = oldSceneData["LabObjects"];
                        // equipObjectModel is attached to the scene only when LabObjects is a
                        // non-empty array.
                        if (oldLabObjects.IsArray && oldLabObjects.Count > 0)
                        {
                            int lObjNums = oldLabObjects.Count;
                            //型一轮循环，对每一个labObject解析出对象
                            for (int j = 0; j < lObjNums; j++)
                            {
                                EquipObjectData equipObjectData = new EquipObjectData();
                                JsonData oldLabObject = oldLabObjects[j];
                                // Old objects come in two shapes. Records with DataType are read
                                // by LabObjectOldData1.SetJsonData and carry a lowercase
                                // transformInfo. Records without DataType but with LuaData and
                                // GUID are mapped by JsonMapper into LabObjectOldData2 with a
                                // capitalised TransformInfo. Convert_2_0_0To1.getLabObject picks
                                // the transform key by the same test.
                                if (oldLabObject.ContainsKey("DataType"))
                                {
                                    var oldEquipObj = new LabObjectOldData1();
                                    oldEquipObj.SetJsonData(oldLabObject);
                                    if (oldEquipObj != null)
                                    {
                                        // Position, the four rotation components and scale are
                                        // copied field by field into the 2.0.0 TransformInfo.
                                        TransformInfo transform = new TransformInfo();
                                        transform.posX = oldEquipObj.transformInfo.PositionX;
                                        transform.posY = oldEquipObj.transformInfo.PositionY;
                                        transform.posZ = oldEquipObj.transformInfo.PositionZ;
                                        transform.rotateW = oldEquipObj.transformInfo.RotateW;
                                        transform.rotateX = oldEquipObj.transformInfo.RotateX;
                                        transform.rotateY = oldEquipObj.transformInfo.RotateY;
                                        transform.rotateZ = oldEquipObj.transformInfo.RotateZ;
                                        transform.scaleX = oldEquipObj.transformInfo.ScaleX;
                                        transform.scaleY = oldEquipObj.transformInfo.ScaleY;
                                        transform.scaleZ = oldEquipObj.transformInfo.ScaleZ;
                                        EquipData equipData = new EquipData();
                                        equipData.GUID = oldEquipObj.GUID;
                                        equipData.transformInfo = transform;
                                        ItemData itemData = new ItemData();
                                        itemData.labObjType = oldEquipObj.LabObjectType;
                                        itemData.numberText = oldEquipObj.NumberText;
                                        itemData.classAndABName = oldEquipObj.ClassAndABName;
                                        CommonJsonData commonJData = new CommonJsonData();
                                        // LuaData is replaced by an empty JsonData before
                                        // serialising, so the stored record of this shape carries
                                        // an empty LuaData. This also changes the caller's oldData
                                        // tree.
                                        oldLabObject["LuaData"] = new JsonData();
                                        // The whole old record is stored as text in
                                        // commonJsonData. Convert_2_0_0To1.getRecord parses it
                                        // back and overlays ClassAndABName, NumberText and
                                        // LabObjectType.
                                        commonJData.jsonData = oldLabObject.ToJson();
                                        itemData.commonJsonData = commonJData;
                                        equipData.itemData = itemData;
                                        equipObjectData.equipData = equipData;
                                        equipObjectData.isFixed = oldEquipObj.isFixed;

                                    }
                                }
                                else if (oldLabObject.ContainsKey("LuaData") && oldLabObject.ContainsKey("GUID"))
                                {
                                    var oldEquipObj = JsonMapper.ToObject<LabObjectOldData2>(oldLabObject.ToJson());
                                    if (oldEquipObj != null)
                                    {
                                        TransformInfo transform = new TransformInfo();
                                        transform.posX = oldEquipObj.TransformInfo.PositionX;
                                        transform.posY = oldEquipObj.TransformInfo.PositionY;
                                        transform.posZ = oldEquipObj.TransformInfo.PositionZ;
                                        transform.rotateW = oldEquipObj.TransformInfo.RotateW;
                                        transform.rotateX = oldEquipObj.TransformInfo.RotateX;
                                        transform.rotateY = oldEquipObj.TransformInfo.RotateY;
                                        transform.rotateZ = oldEquipObj.TransformInfo.RotateZ;
                                        transform.scaleX = oldEquipObj.TransformInfo.ScaleX;
                                        transform.scaleY = oldEquipObj.TransformInfo.ScaleY;
                                        transform.scaleZ = oldEquipObj.TransformInfo.ScaleZ;
                                        EquipData equipData = new EquipData();
                                        equipData.transformInfo = transform;
                                        equipData.GUID = oldEquipObj.GUID;
                                        ItemData itemData = new ItemData();
                                        itemData.labObjType = oldEquipObj.LabObjectType;
                                        itemData.numberText = oldEquipObj.NumberText;
                                        itemData.classAndABName = oldEquipObj.ClassAndABName;
                                        CommonJsonData commonJData = new CommonJsonData();
                                        // This shape keeps its original LuaData in the stored
                                        // text.
                                        commonJData.jsonData = oldLabObject.ToJson();
                                        itemData.commonJsonData = commonJData;
                                        equipData.itemData = itemData;
                                        equipObjectData.equipData = equipData;
                                        equipObjectData.isFixed = oldEquipObj.isFixed;
                                    }
                                }
                                // Objects without a GUID get a fresh random one, so composite
                                // lookups and export have an id to work with. Every element of
                                // LabObjects is added to the list, whichever branch ran.
                                if (string.IsNullOrEmpty(equipObjectData.equipData.GUID))
                                {
                                    equipObjectData.equipData.GUID = Guid.NewGuid().ToString();
                                }
                                equipObjectModel.listEquipObjectData.Add(equipObjectData);
                            }
                            newSceneModel.equipObjectModel = equipObjectModel;
                        }
                    }
                    //ParticleEquipment
                    if (oldSceneData.ContainsKey("ParticleEquipment"))
                    {
                        JsonData particleEquipmentList = oldSceneData["ParticleEquipment"];
                        if (particleEquipmentList.IsArray && particleEquipmentList.Count > 0)
                        {
                            int labtemplateNum = particleEquipmentList.Count;
                            //型一轮循环，对每一个labTemplate解析出对象
                            for (int k = 0; k < labtemplateNum; k++)
                            {
                                JsonData labTemplate = particleEquipmentList[k];
                                // Templates without DataType are skipped, and each accepted one
                                // becomes an EquipTemplateData of type ParticalEquip.
                                if (labTemplate.ContainsKey("DataType"))
                                {
                                    EquipTemplateData equipTemplateData = new EquipTemplateData();
                                    equipTemplateData.equipType = EquipType.ParticalEquip;
                                    LabEquipmentData oldEquipData = new LabEquipmentData();
                                    // EquipType is set before SetJsonData fills in the rest of the
                                    // old template from labTemplate.
                                    oldEquipData.EquipType = EquipmentType.ListEquip;
                                    oldEquipData.SetJsonData(labTemplate);
                                    equipTemplateData.numCount = oldEquipData.numCount;
                                    equipTemplateData.isNotLimit = oldEquipData.isNotLimit;
                                    equipTemplateData.isFixed = oldEquipData.isFixed;

                                    EquipData equipData = new EquipData();
                                    ItemData itemData = new ItemData();
                                    // ClassAndABName and NumberText come from the template's
                                    // LabObjectPara, which is also stored whole as text. Unlike
                                    // scene objects, a template with no GUID gets none generated
                                    // here.
                                    itemData.classAndABName = oldEquipData.LabObjectPara["ClassAndABName"].AsString;
                                    itemData.labObjType = oldEquipData.LabObjType;
                                    itemData.numberText = oldEquipData.LabObjectPara["NumberText"].AsString;
                                    CommonJsonData commJData = new CommonJsonData();
                                    commJData.jsonData = oldEquipData.LabObjectPara.ToJson();
                                    itemData.commonJsonData = commJData;
                                    equipData.itemData = itemData;
                                    equipData.GUID = oldEquipData.GUID;

                                    equipTemplateData.equipData = equipData;
                                    equipmentTemplateModel.listEquipTemplateData.Add(equipTemplateData);
                                }
                            }
                        }
                    }
                    // Assigned for every scene, even one with no ParticleEquipment, so the second
                    // and third passes can walk each scene's template list.
                    newSceneModel.equipmentTemplateModel = equipmentTemplateModel;

                    //InduceData
                    var model = new LabParticalIntroduceModel();
                    // When the scene has no InduceData, model stays as constructed, and the steps
                    // block below reads it either way.
                    if (oldSceneData.ContainsKey("InduceData"))
                    {
                        var infoModel = new TeachInfoModel();
                        infoModel.listTeachInfoData = new List<TestPointData>();
                        var json = oldSceneData["InduceData"];
                        model.SetJsonData(json);
                        // The entry titled 实验步骤 supplies only diagram images for diagramInfo.
                        // Every other entry becomes a TestPointData holding that title's text,
                        // image and movie content, in the order Entries yields them.
                        foreach (var kv in model.Entries)
                        {
                            if (kv.Value.Title == "实验步骤")
                            {
                                var diagramInfo = new DiagramInfoData();
                                diagramInfo.images = model.GetEntryContent(kv.Value.Title, ContentType.Image);
                                infoModel.diagramInfo = diagramInfo;
                            }
                            else
                            {
                                var testPoint = new TestPointData();
                                testPoint.title = kv.Value.Title;
                                testPoint.contents = model.GetEntryContent(kv.Value.Title, ContentType.Text);
                                testPoint.images = model.GetEntryContent(kv.Value.Title, ContentType.Image);
                                testPoint.movies = model.GetEntryContent(kv.Value.Title, ContentType.Movie);
                                infoModel.listTeachInfoData.Add(testPoint);
                            }
                        }
                        newSceneModel.teachInfoModel = infoModel;
                    }

                    // StepsData
                    if (model.Contains("实验步骤"))
                    {
                        var oldStepsData = new LabDataConvert.StepsDataModel();
                        oldStepsData.SetOldData(model.GetEntry("实验步骤"));
                        var newStepsData = new LabModel_2_0_0.StepsDataModel();
                        var list = new List<LabModel_2_0_0.StepData>();
                        for (int n = 0; n < oldStepsData.list.Count; n++)
                        {
                            var stepData = new LabModel_2_0_0.StepData();
                            var data = oldStepsData.list[n];
                            stepData.title = data.title;
                            stepData.image = data.image;
                            stepData.content = data.content;
                            list.Add(stepData);
                        }
                        newStepsData.listStepData = list;
                        newSceneModel.stepsDataModel = newStepsData;
                    }


                    //PluginVthreeDCameraController.LabCameraData
                    if (oldSceneData.ContainsKey("LabCameraData"))
                    {
                        var cameraModel = new CameraModel();
                        var json = oldSceneData["LabCameraData"];
                        if (json.ContainsKey("ID"))
                            cameraModel.ID = (int)json["ID"];
                        if (json.ContainsKey("IsVaild"))
                        {
                            cameraModel.isValid = bool.Parse(json["IsVaild"].ToString());
                        }
                        if (json.ContainsKey("Distance"))
                        {
                            cameraModel.distance = float.Parse(json["Distance"].ToString());
                        }
                        if (json.ContainsKey("FieldOfView"))
                        {
                            cameraModel.fieldOfView = float.Parse(json["FieldOfView"].ToString());
                        }
                        if (json.ContainsKey("Position"))
                        {
                            // Position and EulerAngles are arrays whose elements 0, 1 and 2 hold
                            // x, y and z, so each must contain at least three items.
                            var pos = json["Position"];
                            cameraModel.posX = float.Parse(pos[0].ToString());
                            cameraModel.posY = float.Parse(pos[1].ToString());
                            cameraModel.posZ = float.Parse(pos[2].ToString());
                        }
                        if (json.ContainsKey("EulerAngles"))
                        {
                            var euler = json["EulerAngles"];
                            cameraModel.eulerAngleX = float.Parse(euler[0].ToString());
                            cameraModel.eulerAngleY = float.Parse(euler[1].ToString());
                            cameraModel.eulerAngleZ = float.Parse(euler[2].ToString());
                        }
                        newSceneModel.cameraModel = cameraModel;
                    }
                    // Every scene is added, even an empty one, so newLabScenes[i] stays paired
                    // with oldLabScenes[i] in the second pass.
                    newLabScenes.Add(newSceneModel);
                }
                // Second pass: composites refer to members by GUID, so they are resolved only
                // after the first pass has converted every object and template of the scene.
                for (int i = 0; i < sceneCount; i++)
                {
                    JsonData oldSceneData = oldLabScenes[i];
                    SceneModel newSceneModel = newLabScenes[i];
                    #region 实验模块组合
                    //解析 组合件
                    if (oldSceneData.ContainsKey("Composites"))
                    {
                        JsonData composites = oldSceneData["Composites"];
                        for (int j = 0; j < composites.Count; ++j)
                        {
                            JsonData composite = composites[j];
                            // GroupId, GroupConf.DelStrategy (an integer cast to the DelStrategy
                            // enum) and Master.id are read without ContainsKey, so each composite
                            // must carry them.
                            int newGroupID = (int)composite["GroupId"];
                            DelStrategy newDelStrategy = (DelStrategy)(int)composite["GroupConf"]["DelStrategy"];
                            JsonData masterObj = composite["Master"];
                            string masterGUID = (string)masterObj["id"];
                            // The master GUID is looked up among scene objects and then,
                            // separately, among templates. A slave is found only in the same list
                            // as its master.
                            EquipObjectData eqOD = CompatibilityUtility_2_0_0.GetEquipObjectData(newSceneModel, masterGUID);
                            if (eqOD != null)
                            {
                                JsonData slaves = composite["Slaves"];
                                for (int count = 0; count < slaves.Count; ++count)
                                {
                                    JsonData slave = slaves[count];
                                    string slaveGUID = (string)slave["id"];
                                    EquipObjectData slaveEqOD = CompatibilityUtility_2_0_0.GetEquipObjectData(newSceneModel, slaveGUID);
                                    if (slaveEqOD != null)
                                    {
                                        // Each found slave's EquipData joins the master's group,
                                        // and the slave leaves the top-level list, so it is
                                        // reachable only through the master. For example, master A
                                        // with slaves B and C leaves A in the list with
                                        // listSlaveItem [B, C]. Slaves that are not found are
                                        // skipped.
                                        CompatibilityUtility_2_0_0.AddEquipObjectData(eqOD, newGroupID, slaveEqOD, newDelStrategy);
                                        newSceneModel.equipObjectModel.listEquipObjectData.Remove(slaveEqOD);
                                    }
                                }
                            }
                            EquipTemplateData etD = CompatibilityUtility_2_0_0.GetEquipTemplateData(newSceneModel, masterGUID);

                            if (etD != null)
                            {
                                JsonData slaves = composite["Slaves"];
                                for (int count = 0; count < slaves.Count; ++count)
                                {
                                    JsonData slave = slaves[count];
                                    string slaveGUID = (string)slave["id"];
                                    EquipTemplateData slaveETD = CompatibilityUtility_2_0_0.GetEquipTemplateData(newSceneModel, slaveGUID);
                                    if (slaveETD != null)
                                    {
                                        CompatibilityUtility_2_0_0.AddEquipTemplateData(etD, newGroupID, slaveETD, newDelStrategy);
                                        newSceneModel.equipmentTemplateModel.listEquipTemplateData.Remove(slaveETD);
                                    }
                                }
                            }
                        }
                    }
                }

                // Third pass: it runs after grouping, so only templates still in the top-level
                // list are checked. A numCount of 0 becomes 1, and any other value is kept.
                for (int i = 0; i < sceneCount; i++)
                {
                    SceneModel newSceneModel = newLabScenes[i];
                    foreach (var eqTempData in newSceneModel.equipmentTemplateModel.listEquipTemplateData)
                    {
                        if (eqTempData.numCount == 0)
                        {
                            eqTempData.numCount = 1;//为防止数字为0，所以做此处理
                        }
                    }
                }



                #endregion

                // labScenes is set only here, after all three passes have finished.
                newModel.labScenes = newLabScenes;
            }

        }
        return newModel;
    }



}
