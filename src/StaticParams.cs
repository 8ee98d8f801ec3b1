/*
 * Static helpers shared by the mini-games: sound switches backed by the mute state of the FX and
 * MUSIC audio groups, mouse-click hit tests, scene switching and photo steps, and coroutines that
 * move, rotate, scale or fade objects. The coroutines run only when a MonoBehaviour starts them,
 * and they yield once per frame until their end test passes, so the host object must stay alive
 * until they finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using OBTAVEL;

public class StaticParams : MonoBehaviour
{
	public static float lastInterstitalShowTime;

	/// <summary>
	/// Nothing is stored here: setting true unmutes the FX group, setting false mutes it, and
	/// reading reports whether that group is currently unmuted.
	/// </summary>
	public static bool isSound
	{
		set
		{
			AudioController.GetGroup(StreamGroup.FX).Mute(!value);
		}
		get
		{
			return !AudioController.GetGroup(StreamGroup.FX).IsMuted();
		}
	}


	public static bool isMusic
	{
		get
		{
			return !AudioController.GetGroup(StreamGroup.MUSIC).IsMuted();
		}
		set
		{
			AudioController.GetGroup(StreamGroup.MUSIC).Mute(!value);
		}
	}

	/// <summary>
	/// Returns true only on the frame the left button goes down over a collider whose GameObject
	/// has this name; the zero-length ray hits colliders that overlap the cursor's world point.
	/// </summary>
	public static bool InputMethod(string _nameForCompare)
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit =
			Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null)
			{
				if (hit.collider.name == _nameForCompare)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the transform under the cursor on the press frame, and null on every other frame or
	/// when nothing is hit.
	/// </summary>
	public static Transform InputMethod()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit =
			Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null)
			{
				return hit.collider.transform;
			}
		}
		return null;
	}

	public static bool CkeckIsThisAnimPlaying(Animator _animator, string _animationName)
	{
		if (_animator.GetCurrentAnimatorStateInfo(0).IsName(_animationName))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Stops all sound effects, then calls TalkDelayed once per frame and ends when it returns
	/// false.
	/// </summary>
	public static IEnumerator Say(PlayerController _pepa, string _phrase)
	{
		SoundEffectsController.StopAll();
		while (_pepa.TalkDelayed(_phrase))
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public static IEnumerator Say(PlayerController _pepa, string[] _phrase, bool strongName = true)
	{
		SoundEffectsController.StopAll();
		while (_pepa.TalkDelayed_RandomPhrase(_phrase, strongName))
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public static IEnumerator Say(PlayerController _pepa, string _phrase, bool strongName)
	{
		SoundEffectsController.StopAll();
		while (_pepa.TalkDelayed(_phrase, strongName))
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Switches scene at the end of the frame; a name that is not a Scenes member makes Enum.Parse
	/// throw.
	/// </summary>
	public static IEnumerator AutoFade(string _scene, bool _isNeedAds = true)
	{
		yield return new WaitForEndOfFrame();
		SceneLoader.SwitchToScene((Scenes)Enum.Parse(typeof(Scenes), _scene));
	}

	static GameObject CreateFadeCanvas()
	{
		GameObject canvasFade = new GameObject();
		canvasFade.AddComponent<RectTransform>();
		canvasFade.AddComponent<Canvas>();
		canvasFade.GetComponent<Canvas>().sortingLayerName = "UI";
		canvasFade.GetComponent<Canvas>().sortingOrder = 10000;
		canvasFade.AddComponent<CanvasScaler>();
		canvasFade.AddComponent<GraphicRaycaster>();
		canvasFade.name = "CanvasFade";
		return canvasFade;
	}

	/// <summary>
	/// Shows the AutoFade image fully opaque and then lowers its alpha by 220 per second on a 0–255
	/// scale, so the fade takes about 1.16 s. MoveTowards lands exactly on 0, which ends the loop
	/// and hides the object.
	/// </summary>
	public static IEnumerator AutoFade()
	{
		GameObject go = Helpers.Find("AutoFade");
		go.SetActive(true);
		Image sr = go.GetComponent<Image>();

		sr.color = new Color32((byte)(sr.color.r * 255f), (byte)(sr.color.g * 255f), (byte)(sr.color.b * 255f), 255);

		float _a = 255f;
		do
		{
			_a = Mathf.MoveTowards(_a, 0, Time.deltaTime * 220f);
			sr.color = new Color32((byte)(sr.color.r * 255f), (byte)(sr.color.g * 255f), (byte)(sr.color.b * 255f), (byte)_a);
			yield return new WaitForEndOfFrame();
		}
		while (_a != 0);
		go.SetActive(false);
	}

	/// <summary>
	/// Each frame covers a deltaTime*5 share of the remaining gap, about 8% at 60 fps, so the
	/// motion slows near the end and stops within 0.005 units. The Vector2 result sets z to 0.
	/// </summary>
	public static IEnumerator MoveToCorrectPlace(Transform _from, Transform _to)
	{
		do
		{
			_from.transform.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * 5);
			yield return new WaitForEndOfFrame();
		}
		while (Vector2.Distance(_from.position, _to.position) > 0.005f);
	}

	public static IEnumerator MoveToCorrectPlace(Transform _from, Transform _to, float _speed)
	{
		do
		{
			_from.transform.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * _speed);
			yield return new WaitForEndOfFrame();
		}
		while (Vector2.Distance(_from.position, _to.position) > 0.005f);
	}

	/// <summary>
	/// Moves at a constant _speed units per second, so a gap of 2 at speed 4 closes in 0.5 s.
	/// </summary>
	public static IEnumerator MoveToCorrectPlaceTowards(Transform _from, Transform _to, float _speed)
	{
		do
		{
			_from.transform.position = Vector2.MoveTowards(_from.position, _to.position, Time.deltaTime * _speed);
			yield return new WaitForEndOfFrame();
		}
		while (Vector2.Distance(_from.position, _to.position) > 0.005f);
	}

	public static IEnumerator MoveToCorrectPlace(Transform _from, Vector3 _to, float _speed)
	{
		do
		{
			_from.transform.position = Vector2.Lerp(_from.position, _to, Time.deltaTime * _speed);
			yield return new WaitForEndOfFrame();
		}
		while (Vector2.Distance(_from.position, _to) > 0.005f);
	}

	/// <summary>
	/// Clears placed and keeps busyBack true while easing back to defaultPosition; once within 0.05
	/// units it clears busyBack and sets the sorting order to 1.
	/// </summary>
	public static IEnumerator MoveBack(Transform _objectToMove)
	{
		_objectToMove.GetComponent<DragGame_Child>().placed = false;
		_objectToMove.GetComponent<DragGame_Child>().busyBack = true;

		do
		{
			_objectToMove.transform.position = Vector2.Lerp(_objectToMove.transform.position,
															_objectToMove.GetComponent<DragGame_Child>().defaultPosition,
															Time.deltaTime * 5);
			yield return new WaitForEndOfFrame();
		}
		while (Vector2.Distance(_objectToMove.transform.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition) > 0.05f);
		_objectToMove.GetComponent<DragGame_Child>().busyBack = false;
		_objectToMove.GetComponent<SpriteRenderer>().sortingOrder = 1;
	}

	/// <summary>
	/// Ends when Unity's quaternion equality, which allows a tiny tolerance, reports that the two
	/// rotations match.
	/// </summary>
	public static IEnumerator Rotate(Transform _from, Transform _to)
	{
		do
		{
			_from.rotation = Quaternion.Lerp(_from.rotation, _to.rotation, Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
		while (_from.rotation != _to.rotation);
	}

	/// <summary>
	/// Never ends on its own; it keeps easing toward _to's scale until the coroutine is stopped or
	/// its host is destroyed.
	/// </summary>
	public static IEnumerator Scale(Transform _from, Transform _to)
	{
		do
		{
			_from.localScale = Vector3.Lerp(_from.localScale, _to.localScale, Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
		while (true);
	}

	/// <summary>
	/// Only the x component is tested for the end, so y and z play no part in when it finishes.
	/// </summary>
	public static IEnumerator Scale(Transform _from, Vector3 _to)
	{
		do
		{
			_from.localScale = Vector3.Lerp(_from.localScale, _to, Time.deltaTime * 4);
			yield return new WaitForEndOfFrame();
		}
		while (Mathf.Approximately(_from.localScale.x, _to.x) == false);
	}

	public static IEnumerator Scale(Transform _from, Vector3 _to, float _speed)
	{
		do
		{
			_from.localScale = Vector3.Lerp(_from.localScale, _to, Time.deltaTime * _speed);
			yield return new WaitForEndOfFrame();
		}
		while (Mathf.Approximately(_from.localScale.x, _to.x) == false);
	}

	/// <summary>
	/// GameObject.Find sees only active objects, so the name is tried again with Helpers.Find;
	/// renderers on inactive children are included.
	/// </summary>
	public static void SetLayer(string _ObjName, string _LayerName)
	{
		GameObject Obj = GameObject.Find(_ObjName);

		if (!Obj)
			Obj = Helpers.Find(_ObjName);

		if (Obj)
		{
			SpriteRenderer[] SRArray = Obj.GetComponentsInChildren<SpriteRenderer>(true);

			foreach (SpriteRenderer SR in SRArray)
				SR.sortingLayerName = _LayerName;
		}
	}

	public static void SetLayer(Transform _Obj, string _LayerName)
	{

		if (_Obj)
		{
			SpriteRenderer[] SRArray = _Obj.GetComponentsInChildren<SpriteRenderer>(true);

			foreach (SpriteRenderer SR in SRArray)
				SR.sortingLayerName = _LayerName;
		}
	}


	/// <summary>
	/// Adds the offset to each renderer's current order instead of setting it: an order of 2 with
	/// offset 5 becomes 7, and a second call makes it 12.
	/// </summary>
	public static void SetOrderInLayer(string _ObjName, int _sortingorder)
	{
		GameObject Obj = GameObject.Find(_ObjName);

		if (!Obj)
			Obj = Helpers.Find(_ObjName);

		if (Obj)
		{
			SpriteRenderer[] SRArray = Obj.GetComponentsInChildren<SpriteRenderer>(true);

			foreach (SpriteRenderer SR in SRArray)
				SR.sortingOrder += _sortingorder;
		}
	}

	public static void SetOrderInLayer(Transform _Obj, int _sortingorder)
	{

		if (_Obj)
		{
			SpriteRenderer[] SRArray = _Obj.GetComponentsInChildren<SpriteRenderer>(true);

			foreach (SpriteRenderer SR in SRArray)
				SR.sortingOrder += _sortingorder;
		}
	}

	/// <summary>
	/// Takes the starting alpha from the first renderer and moves every renderer toward the target
	/// at 1 per second, so a target of 0 fades out and 1 fades in. It throws if the object has no
	/// SpriteRenderer.
	/// </summary>
	public static IEnumerator LerpColor(GameObject _go, int _colorTarget_a)
	{
		SpriteRenderer[] sprites = _go.GetComponentsInChildren<SpriteRenderer>(true);
		float _a = sprites[0].color.a;

		do
		{
			_a = Mathf.MoveTowards(_a, _colorTarget_a, Time.deltaTime);

			foreach (SpriteRenderer sr in sprites)
				sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, _a);
			yield return new WaitForEndOfFrame();
		}
		while (_a != _colorTarget_a);
		yield break;
	}

	public static IEnumerator LerpColor(GameObject _go, int _colorTarget_a, float _speed)
	{
		SpriteRenderer[] sprites = _go.GetComponentsInChildren<SpriteRenderer>(true);
		float _a = sprites[0].color.a;

		do
		{
			_a = Mathf.MoveTowards(_a, _colorTarget_a, Time.deltaTime * _speed);

			foreach (SpriteRenderer sr in sprites)
				sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, _a);
			yield return new WaitForEndOfFrame();
		}
		while (_a != _colorTarget_a);
		yield break;
	}

	/// <summary>
	/// Returns 0 to _max-1 in shuffled order, for example {2,0,3,1} for 4; an input of 0 gives an
	/// empty array.
	/// </summary>
	public static int[] GenerateRandomMas(int _max)
	{
		System.Random myRandom = new System.Random();
		return Enumerable.Range(0, _max/*exclusive*/).OrderBy(n => (myRandom.Next())).ToArray();
	}

	/// <summary>
	/// Plays the camera sound and the Foto animation, stores the current scene for the main menu's
	/// return-photo step, sets the PlayerPrefs key named after the next scene and the key made of
	/// the current scene name plus "_passed" to 1, and after one second loads MainMenu.
	/// </summary>
	public static IEnumerator Photo(string _currentSceneName, string _nextScene)
	{
		//photoZvuk
		SFX.Play("звук фотоаппарата");

		GameObject photo = Helpers.Find("Foto");
		photo.SetActive(true);
		photo.GetComponent<Animator>().Play("Foto");

		MainMenuController.sIsReturnPhotoNeed = true;
		MainMenuController.sScenePhotoName = _currentSceneName;

		PlayerPrefs.SetInt(_nextScene, 1);
		PlayerPrefs.SetInt(_currentSceneName + "_passed", 1);

		yield return new WaitForSeconds(1f);
		SceneLoader.SwitchToScene(Scenes.MainMenu);
	}

	/// <summary>
	/// Spawns the EffectsFireworks prefab from Resources at the screen centre, 10 units in front of
	/// the main camera, along with its sound.
	/// </summary>
	public static void PushEffectFireworks()
    {
		SFX.Play("фейерверки");

		GameObject _fireworks = (GameObject)Resources.Load("EffectsFireworks");
		GameObject.Instantiate(_fireworks, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 10)), Quaternion.identity);
    }
}
