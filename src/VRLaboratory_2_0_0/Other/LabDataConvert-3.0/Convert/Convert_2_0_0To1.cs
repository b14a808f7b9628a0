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
        jsonData["createTime"] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        //当前箱景Id
        jsonData["CurrentSceneID"] = labModel.currentSceneID;
        //系统设置
        setSystemSetting(ref jsonData, labModel);
        //箱景内容
        setLabScenes(ref jsonData, labModel);
        return jsonData;
    }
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
        settingData["TrajactoryData"] = new JsonData();
        settingData["TrajactoryData"]["TraType"] = (int)tra.type;
        settingData["TrajactoryData"]["TraSpeed"] = (double)tra.stepTime;
        settingData["TrajactoryData"]["TraColorType"] = (int)tra.colorType;
        settingData["TrajactoryData"]["PatternType"] = (int)tra.patternType;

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
        JsonData labScenesData = jsonData["LabScenes"];
    }
}
