/*
 * Lists the ad SDK platform types that other scripts compare against.
 */
using UnityEngine;

public enum AdSdkType
{
    NONE,
    OPPO,//oppo
    VIVO,//vivo
    MI,//小米
    HUAWEI,//华为
    PANGOLIN,//穿山甲
    ERSANSAN,
    RENRILIO,
    MGC,
}
