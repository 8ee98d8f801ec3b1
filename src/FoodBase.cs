/*
 * Enums for the scene's game state and for ice-cream ingredients and their base kinds.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using Random = UnityEngine.Random;

public enum Scene8_GameState
{
  none,
  inGame,
  onPodnos
}

public enum IngredientBaseType
{
  rojok,
  icecream,
  syrup,
  finery,
  IceCreamCup
}

/// <summary>
/// The values come in blocks of four in base order, so syrup_Kiwi, which is 9, divides by 4 to give
/// 2, syrup.
/// </summary>
public enum IngredientType
{
  rojok_BigVaffle,
  rojok_SmallVaffle,
  rojok_BigChockolade,
  rojok_SmallChokolade,
  icecream_Chocolade,
  icecream_Cherry,
  icecream_Orange,
  icecream_Creamy,
  syrup_Chocolade,
  syrup_Kiwi,
  syrup_Strawberry,
  syrup_Creamy,
  finery_Cherry,
  finery_SugarStars,
  finery_Umbrella,
  finery_Lime,
}
