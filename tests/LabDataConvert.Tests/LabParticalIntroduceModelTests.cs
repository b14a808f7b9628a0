/*
 * Tests LabParticalIntroduceModel on the InduceData of the sample's first scene: entry order,
 * content lookup by ContentType, empty-entry checks, and the add, update, remove and sort
 * operations.
 */
using System.Collections.Generic;
using System.IO;
using LabDataConvert;
using LitJson;
using Xunit;

public class LabParticalIntroduceModelTests
{
    private static LabParticalIntroduceModel LoadSampleEntries()
    {
        LabParticalIntroduceModel model = new LabParticalIntroduceModel();
        model.SetJsonData(JsonMapper.ToObject(File.ReadAllText("sample_lab_1x.json"))["LabScenes"][0]["InduceData"]);
        return model;
    }

    [Fact]
    public void LoadsFixedEntriesFirstAndReadsContentByType()
    {
        LabParticalIntroduceModel model = LoadSampleEntries();
        Assert.Equal(new[] { "实验目的", "实验原理", "实验误差", "注意事项", "实验步骤" }, model.GetAllEntryName());
        Assert.Equal(new[] { "连接电路", "将电池接入", "接上开关", "闭合开关" }, model.GetEntryContent("实验步骤", ContentType.Text));
        Assert.Equal(new[] { "ohm.mp4" }, model.GetEntryContent("实验原理", ContentType.Movie));
        // An unknown entry name gives null, not an empty list.
        Assert.Null(model.GetEntryContent("不存在", ContentType.Text));
    }

    [Fact]
    public void IsNullEntryForMissingEmptyOrUntypedContent()
    {
        LabParticalIntroduceModel model = LoadSampleEntries();
        model.AddEntry("空", new LabParticleIntroduceData());
        Assert.True(model.IsNullEntry("不存在"));
        Assert.True(model.IsNullEntry("空"));
        // A present entry can still count as null, as the sample's 实验误差 entry does.
        Assert.True(model.IsNullEntry("实验误差"));
        Assert.False(model.IsNullEntry("实验目的"));
        Assert.False(model.IsNullEntry("实验步骤"));
    }

    [Fact]
    public void EditsEntries()
    {
        LabParticalIntroduceModel model = LoadSampleEntries();
        LabParticleIntroduceData data = new LabParticleIntroduceData();
        model.AddEntry("实验目的", data);
        // AddEntry does not replace an existing name; only AddOrUpdateEntry does, and UpdateEntry
        // refuses names not present.
        Assert.NotSame(data, model.GetEntry("实验目的"));
        Assert.False(model.UpdateEntry("新条目", data));
        model.AddOrUpdateEntry("新条目", data);
        model.AddOrUpdateEntry("实验目的", data);
        Assert.Same(data, model.GetEntry("新条目"));
        Assert.Same(data, model.GetEntry("实验目的"));
        model.RemoveEntry("注意事项");
        Assert.False(model.Contains("注意事项"));
        model.SortEntries(new List<string> { "新条目", "注意事项", "实验原理" });
        // Sorting keeps only listed names that exist, in list order: 注意事项 was removed and is
        // skipped, and the unlisted 实验目的, 实验误差 and 实验步骤 disappear.
        Assert.Equal(new[] { "新条目", "实验原理" }, model.GetAllEntryName());
    }
}
