/*
 * Checks CompatibilityUtility against sample_lab_1x.json. ConvertData takes the target version,
 * then the source version, then the data, and returns a LabModel for 2.0.0 targets or a LitJson
 * JsonData for 1.0.0 targets. The tests convert the sample forward and back, edit positions before
 * converting back, handle a bare lab, and check the version dispatch.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using LabDataConvert;
using LabModel_2_0_0;
using LitJson;
using Xunit;

public class ConvertTests
{
    /// <summary>
    /// The path is relative, so File.ReadAllText resolves it against the current working directory,
    /// where the sample file must be present.
    /// </summary>
    private static JsonData LoadSample()
    {
        return JsonMapper.ToObject(File.ReadAllText("sample_lab_1x.json"));
    }
    /// <summary>
    /// Re-reads the file on each call, so each test gets its own model and may change it freely.
    /// </summary>
    private static LabModel ConvertSample()
    {
        return (LabModel)CompatibilityUtility.ConvertData("2.0.0", "1.0.0", LoadSample());
    }

    [Fact]
    public void ConvertsSampleLabTo2_0_0()
    {
        LabModel model = ConvertSample();
        Assert.Equal("2.0.0", model.version);
        Assert.Equal(1, model.currentSceneID);
        SettingModel setting = model.settingModel;
        Assert.Equal("电学", setting.commonSetting.moKuai);
        // Exact float equality is reliable in these checks because values like 0.25, 1.5 and 9.75
        // are exact binary fractions.
        Assert.Equal(1.5f, setting.commonSetting.suoFangBiLi);
        Assert.True(setting.opticsSetting.xianShiGuangLuFangXiang);
        Assert.Equal(9.75f, setting.dynamicsSetting.zhongLiJiaSuDu);
        TrajactoryData tra = setting.dynamicsSetting.trajactoryData;
        Assert.Equal((2, 0.25f, 1, 3), (tra.type, tra.stepTime, tra.colorType, tra.patternType));
        RunningStateData run = setting.timeControlSetting.stateData;
        Assert.Equal((1, 2f, 1f, 0.5f, -2f), (run.state, run.speed, run.point.x, run.point.y, run.point.z));

        SceneModel scene = Assert.Single(model.labScenes);
        //从属器材移入主器材的组合
        Assert.Equal(2, scene.equipObjectModel.listEquipObjectData.Count);
        EquipObjectData battery = scene.equipObjectModel.listEquipObjectData[0];
        Assert.Equal(("battery-1", "Battery|battery", "1", true), (battery.equipData.GUID, battery.equipData.itemData.classAndABName, battery.equipData.itemData.numberText, battery.isFixed));
        Assert.Equal((1.25f, -0.5f, 0.5f, 1f), (battery.equipData.transformInfo.posX, battery.equipData.transformInfo.posZ, battery.equipData.transformInfo.rotateY, battery.equipData.transformInfo.rotateW));
        EquipData switchData = scene.equipObjectModel.listEquipObjectData[1].equipData;
        Assert.Equal(("switch-2", 3f, 2f), (switchData.GUID, switchData.transformInfo.posX, switchData.transformInfo.posZ));
        Assert.Equal((7, 1), (switchData.groupData.groupID, (int)switchData.groupData.delStrategy));
        EquipData bulb = Assert.Single(switchData.groupData.listSlaveItem);
        Assert.Equal(("bulb-3", 0.75f, 0.5f), (bulb.GUID, bulb.transformInfo.posY, bulb.transformInfo.scaleX));

        EquipTemplateData wire = Assert.Single(scene.equipmentTemplateModel.listEquipTemplateData);
        Assert.Equal((1, "wire-4", 1, "Wire|wire"), (wire.numCount, wire.equipData.GUID, wire.equipData.itemData.labObjType, wire.equipData.itemData.classAndABName));
        // The template item keeps its 1.x record as raw text, so the test parses it back to read
        // the NumberName key.
        Assert.Equal("导线", (string)JsonMapper.ToObject(wire.equipData.itemData.commonJsonData.jsonData)["NumberName"]);

        List<TestPointData> teachInfo = scene.teachInfoModel.listTeachInfoData;
        // Only four teaching entries appear here; the sample's step entry, with text lines 连接电路,
        // 将电池接入, 接上开关 and 闭合开关, is expected as two steps below.
        Assert.Equal(new[] { "实验目的", "实验原理", "实验误差", "注意事项" }, teachInfo.ConvertAll(t => t.title));
        Assert.Equal(new[] { "欧姆定律" }, teachInfo[1].contents);
        Assert.Equal(new[] { "ohm.png" }, teachInfo[1].images);
        Assert.Equal(new[] { "ohm.mp4" }, teachInfo[1].movies);
        Assert.Equal(new[] { "step1.png", "step1b.png" }, scene.teachInfoModel.diagramInfo.images);
        List<LabModel_2_0_0.StepData> steps = scene.stepsDataModel.listStepData;
        Assert.Equal(2, steps.Count);
        // In this sample the two lines after the first title come back joined by \n, and the
        // second title, with nothing after it, gets empty content and image strings.
        Assert.Equal(("连接电路", "将电池接入\n接上开关", "step1.png"), (steps[0].title, steps[0].content, steps[0].image));
        Assert.Equal(("闭合开关", "", ""), (steps[1].title, steps[1].content, steps[1].image));

        CameraModel camera = scene.cameraModel;
        Assert.Equal((1, true, 10.5f, 60f), (camera.ID, camera.isValid, camera.distance, camera.fieldOfView));
        Assert.Equal((0f, 2.5f, -10f, 15f, 0f, 0f), (camera.posX, camera.posY, camera.posZ, camera.eulerAngleX, camera.eulerAngleY, camera.eulerAngleZ));
    }

    [Fact]
    public void ConvertsModelBackTo1xAndAgainToTheSameModel()
    {
        LabModel model = ConvertSample();
        JsonData labData = (JsonData)CompatibilityUtility.ConvertData("1.0.0", "2.0.0", model);
        Assert.Equal("1.0.0", (string)labData["version"]);
        // Goes through ToJson text and a fresh parse, so the second conversion starts from
        // serialized data as a file read would, not from the JsonData objects just built.
        LabModel again = (LabModel)CompatibilityUtility.ConvertData("2.0.0", "1.0.0", JsonMapper.ToObject(labData.ToJson()));
        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        // Serialized strings stand in for deep equality; IncludeFields matters because
        // System.Text.Json skips public fields by default, and both models would then serialize as
        // {} and always match.
        Assert.Equal(JsonSerializer.Serialize(model, options), JsonSerializer.Serialize(again, options));
    }

    [Fact]
    public void MovedObjectsShowIn1xLabUnderTheirTransformKey()
    {
        LabModel model = ConvertSample();
        List<EquipObjectData> objects = model.labScenes[0].equipObjectModel.listEquipObjectData;
        objects[0].equipData.transformInfo.posX = 6;
        objects[1].equipData.transformInfo.posY = 4;
        JsonData labObjects = ((JsonData)CompatibilityUtility.ConvertData("1.0.0", "2.0.0", model))["LabScenes"][0]["LabObjects"];
        // The two objects use differently cased keys, transformInfo and TransformInfo, so each
        // edit must appear under the key its own object uses.
        Assert.Equal(6f, labObjects[0]["transformInfo"]["PositionX"].AsFloat);
        Assert.Equal(4f, labObjects[1]["TransformInfo"]["PositionY"].AsFloat);
    }

    [Fact]
    public void ConvertsLabWithoutSettingsOrEquipmentBothWays()
    {
        JsonData lab = JsonMapper.ToObject("{\"version\":\"1.0.0\",\"LabScenes\":[{\"ID\":3,\"LabObjects\":[{\"ObjName\":\"未知\"}]}]}");
        LabModel model = (LabModel)CompatibilityUtility.ConvertData("2.0.0", "1.0.0", lab);
        SceneModel scene = Assert.Single(model.labScenes);
        //不属于两种旧格式的器材也得到GUID
        string guid = Assert.Single(scene.equipObjectModel.listEquipObjectData).equipData.GUID;
        Assert.False(string.IsNullOrEmpty(guid));
        Assert.Empty(scene.equipmentTemplateModel.listEquipTemplateData);

        JsonData sceneData = ((JsonData)CompatibilityUtility.ConvertData("1.0.0", "2.0.0", model))["LabScenes"][0];
        Assert.Equal(3, (int)sceneData["ID"]);
        Assert.Equal(guid, (string)sceneData["LabObjects"][0]["GUID"]);
    }

    [Fact]
    public void ChoosesConversionByMajorVersion()
    {
        JsonData lab = LoadSample();
        LabModel model = new LabModel();
        // The same major version on both sides returns the very same instance, for both JsonData
        // and LabModel.
        Assert.Same(lab, CompatibilityUtility.ConvertData("1.0.0", "1.2.0", lab));
        Assert.Same(model, CompatibilityUtility.ConvertData("2.0.0", "2.1.0", model));
        Assert.IsType<JsonData>(CompatibilityUtility.ConvertData("1.0.0", "2.0.0", model));
        // A JsonData passed as if it were 2.0.0 gives null instead of a conversion, as does the
        // unsupported target 3.0.0.
        Assert.Null(CompatibilityUtility.ConvertData("1.0.0", "2.0.0", lab));
        Assert.Null(CompatibilityUtility.ConvertData("3.0.0", "1.0.0", lab));
    }

    [Fact]
    public void CompareVersionMatchesMajorVersions()
    {
        // Only the major part counts: 2.1.0 matches 2.0.0, while 1.0.0 and an empty string do not.
        Assert.True(CompatibilityUtility.CompareVersion("2.0.0", "2.0.0"));
        Assert.True(CompatibilityUtility.CompareVersion("2.0.0", "2.1.0"));
        Assert.False(CompatibilityUtility.CompareVersion("2.0.0", "1.0.0"));
        Assert.False(CompatibilityUtility.CompareVersion("2.0.0", ""));
    }
}
