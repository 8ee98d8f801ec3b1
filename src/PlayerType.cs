/*
 * Names the player character kinds, ending with other and nonHippoCharacter.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public enum PlayerType
{
    pEpa,
    george,
    mama,
    pApa,
    other,
    nonHippoCharacter // Используется в сцене "Боулинг". Признак того, что текущий герой не является Бегемотиком.
}
