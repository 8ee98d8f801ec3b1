/*
 * Fixes each language code's number explicitly, 0 through 11, with none as 12, so reordering the
 * entries leaves those numbers unchanged.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Assets._Scripts.All
{
    public enum Local
    {
        ENG  = 0, 
        ISP  = 1, 
        ITAL = 2,
        GER  = 3, 
        POL  = 4,
        PORT = 5,
        RUS  = 6,
        FRA  = 7,
        GRES = 8,
        CHI  = 9,
        CHE  = 10,
        DAU  = 11,
        none = 12
    }
}
