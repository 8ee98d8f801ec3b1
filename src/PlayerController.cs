/*
 * Moves a character toward a target point each frame, scaling it toward a target size, and then
 * works through a queue of further points. The Walk overloads set the target, face the character
 * toward it and clear the queue, while WalkAddQueue appends stops that Update takes in order on
 * arrival. Footsteps play on a dedicated AudioSource during the walk. The Talk methods are meant
 * to be polled every frame: a shared soundHash records which clip is being tracked and drives the
 * IdleTalking animator flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerController : MonoBehaviour
{
    #region Ручные переменные
    /// <summary>
    /// When set to other, Awake gives the animator a random playback speed and keeps changing it in
    /// a coroutine.
    /// </summary>
    public PlayerType playerType;
    public Vector3 defaultPlayerSize;
    public Animator animPlayer;
    #endregion

    #region Автоматические переменные
    [HideInInspector] public float points;

    [HideInInspector] public Animator playerAnim;
    #endregion

    #region Мои переменные
    /// <summary>
    /// Its enum name is used directly as the Animator bool parameter, so each value must match a
    /// parameter name in the controller.
    /// </summary>
    WalkAnimType currentWalkAnimType;   //Для управления анимации ходьбы ножками у ГГ
    #endregion

    int playerScore;

    #region Звуки
    [Header("Звук Ходьбы")]
    public bool isWalkSound;

    public enum WalkSoundType
    {
        walkFloor,
        WalkSand,
        walkBefJump
    }

    /// <summary>
    /// Its enum name is passed to SoundEffectsController.SelectSingle as the footstep clip name.
    /// </summary>
    public WalkSoundType curWalkSoundType;

    /// <summary>
    /// This AudioSource is created in Awake at half volume and is used only for footsteps.
    /// </summary>
    AudioSource walkSrc;

    int wayHash;
    #endregion

    #region Действия с игроком

    #region Переменные
    bool walkNow;
    /// <summary>
    /// Speed in world units per second, because Update multiplies it by Time.deltaTime.
    /// </summary>
    public float walkSpeed = 4.5f;
    Vector2 targetPosition;
    Vector2 targetPlayerSize;
    /// <summary>
    /// Distance to the target when a walk starts; Update changes the scale by deltaTime
    /// divided by this value, so a distance of 5 gives 0.2 scale units per second.
    /// </summary>
    float distanseForScale;
    #endregion

    #region Ходьба в очередь
    /// <summary>
    /// Points are taken first-in first-out when the current target is reached; every Walk overload
    /// clears this list, so WalkAddQueue has to be called after Walk.
    /// </summary>
    List<WalkQueue> list_WalkQueue = new List<WalkQueue>();
    class WalkQueue
    {
        public Vector2 targetPosition;
        public string pointName;
    }
    #endregion

    #endregion

    #region Базовые функции

    #region Назначение события для анимации
    public delegate void OnAnimationEvent();
    /// <summary>
    /// A static event shared by every PlayerController instance; CallAnimEnded raises it.
    /// </summary>
    public static event OnAnimationEvent OnAnimationEnded;
    #endregion

    public GameObject goTemporaryHolder;

    /// <summary>
    /// Both animator fields point to the same Animator, and defaultPlayerSize is overwritten with
    /// the current scale, so any value set in the inspector is replaced.
    /// </summary>
    void Awake()
    {
        playerAnim = GetComponent<Animator>();
        defaultPlayerSize = transform.localScale;
        animPlayer = GetComponent<Animator>();

        if (playerType == PlayerType.other)
        {
            animPlayer.speed = Random.RandomRange(0.6f, 1.5f);
            StartCoroutine(ChangeAnimRandomSpeedOtherChars());
        }

        // Each instance gets a random offset in the range 0 to 1, so characters that share a
        // controller do not animate in lockstep.
        animPlayer.SetFloat("RandomOffset", Random.Range(0f, 1f));

        walkSrc = gameObject.AddComponent<AudioSource>();
        walkSrc.volume = 0.5f;
    }
    /// <summary>
    /// Runs for the object's lifetime; with integer arguments the upper bound is exclusive, so the
    /// speed changes every 3, 4 or 5 seconds.
    /// </summary>
    IEnumerator ChangeAnimRandomSpeedOtherChars()
    {
        while (true)
        {
            animPlayer.speed = Random.RandomRange(0.6f, 1.5f);
            yield return new WaitForSeconds(Random.RandomRange(3, 6));            
        }
    }
    #endregion

    void Update()
    {
        #region Ходьба
        if (walkNow)
        {
            animPlayer.SetBool(currentWalkAnimType.ToString(), true);
            // MoveTowards never overshoots and lands exactly on the target, which is why the
            // arrival check below can compare the distance to 0. Assigning a Vector2 sets z to 0.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(targetPosition.x, targetPosition.y), Time.deltaTime * walkSpeed);
            transform.localScale = Vector2.MoveTowards(transform.localScale, targetPlayerSize, Time.deltaTime / distanseForScale);

            // A new footstep clip starts only when the previous one has finished, so clips play
            // back to back instead of restarting every frame.
            if (isWalkSound==true&&StaticParams.isSound==true &&walkSrc.isPlaying==false)
            {
                walkSrc.clip =  SoundEffectsController.SelectSingle ( curWalkSoundType.ToString());
                walkSrc.Play();
            }

            //  Как дошёл до финальной точке - смотрим, есть ли точки скопления
            if (Vector2.Distance(transform.position, targetPosition) == 0)
            {
                // The character moves to the next queued point and is turned to face it before the
                // entry is removed.
                if (list_WalkQueue.Count > 0)
                {
                    targetPosition = list_WalkQueue[0].targetPosition;
                    AutoSetDirection(targetPosition);
                    list_WalkQueue.RemoveAt(0);
                }
                else
                {
                    // Nothing is left in the queue, so walking ends, the walk animation flag is
                    // cleared and the footsteps stop.
                    walkNow = false;
					animPlayer.SetBool(currentWalkAnimType.ToString(), false);
                    if (walkSrc.isPlaying == true)
                    {
                        walkSrc.Stop();
                    }
                }
            }
        }
        #endregion
    }

    #region Команды
    /// <summary>
    /// Walks to the scene object with this name, found with GameObject.Find, and returns to the
    /// default scale.
    /// </summary>
    public void Walk(string _pointName)
    {
        targetPlayerSize = defaultPlayerSize;
        targetPosition = GameObject.Find(_pointName).transform.position;
        distanseForScale = Vector2.Distance(transform.position, targetPosition);
        AutoSetDirection(targetPosition);
        list_WalkQueue.Clear();
        walkNow = true;
    }
    
    public void Walk(string _pointName, float _targetScale)
    {
        // The scale factor applies to both axes; for example, a default scale of (1,1) with
        // _targetScale 0.5 gives a target of (0.5,0.5).
        targetPlayerSize = new Vector2(defaultPlayerSize.x * _targetScale, defaultPlayerSize.y * _targetScale);
        targetPosition = GameObject.Find(_pointName).transform.position;
        distanseForScale = Vector2.Distance(transform.position, targetPosition);
        AutoSetDirection(targetPosition);
        list_WalkQueue.Clear();
        walkNow = true;
    }
    
    public void Walk(Vector2 _targetPos)
    {
        targetPlayerSize = defaultPlayerSize;

        targetPosition = _targetPos;
        distanseForScale = Vector2.Distance(transform.position, targetPosition);
        AutoSetDirection(targetPosition);
        list_WalkQueue.Clear();
        walkNow = true;
    }

    /// <summary>
    /// The target is relative to the current position, so a negative value walks to the left.
    /// </summary>
    public void Walk(float _Xdistance)
    {
        targetPlayerSize = defaultPlayerSize;

        targetPosition = new Vector2(transform.position.x + _Xdistance, transform.position.y);
        distanseForScale = Vector2.Distance(transform.position, targetPosition);
        AutoSetDirection(targetPosition);
        list_WalkQueue.Clear();
        walkNow = true;
    }   
	
	public void Walk(float _Xdistance, float _Ydistance)
    {
        targetPlayerSize = defaultPlayerSize;

        targetPosition = new Vector2(transform.position.x + _Xdistance, transform.position.y + _Ydistance);
        distanseForScale = Vector2.Distance(transform.position, targetPosition);
        AutoSetDirection(targetPosition);
        list_WalkQueue.Clear();
        walkNow = true;
    }

    /// <summary>
    /// The point's position is stored when this is called, so moving that object later does not
    /// change the queued stop.
    /// </summary>
    public void WalkAddQueue(string _pointName)
    {
        WalkQueue walkQueue = new WalkQueue();
        Transform pointTrans = GameObject.Find(_pointName).transform;
        walkQueue.targetPosition = pointTrans.position;
        walkQueue.pointName = pointTrans.name;
        list_WalkQueue.Add(walkQueue);
    }
    
    /// <summary>
    /// Stops at once and sets the facing: left is a 180 degree Y rotation, right is 0, and inverse
    /// flips whichever facing is current.
    /// </summary>
    public void WalkStop(WalkDirection _direction)
    {
        if (_direction == WalkDirection.left)
            transform.rotation = Quaternion.Euler(0, 180, 0);
        else if (_direction == WalkDirection.right)
            transform.rotation = Quaternion.Euler(0, 0, 0);
        else if (_direction == WalkDirection.inverse)
        {
            if (transform.rotation.eulerAngles.y == 0)
                transform.rotation = Quaternion.Euler(0, 180, 0);
            else
                transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        walkNow = false;
        animPlayer.SetBool(currentWalkAnimType.ToString(), false);
    }

    public bool WalkCheck()
    {
        return walkNow;
    }

    public void WalkSetWalkAnimType(WalkAnimType _wat)
    {
        currentWalkAnimType = _wat;
    }

    /// <summary>
    /// Faces right when the target lies further right; an equal x also counts as left, giving a 180
    /// degree Y rotation.
    /// </summary>
    void AutoSetDirection(Vector2 _targetPosition)
    {
        if (transform.position.x < _targetPosition.x)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }

    /// <summary>
    /// True only when the layer-0 state has played past one full cycle (normalizedTime &gt; 1), is
    /// not in a transition, and its short name hash matches the given name.
    /// </summary>
    public bool CheckAnim(string _animNameCompare)
    {
        return animPlayer.GetCurrentAnimatorStateInfo(0).normalizedTime > 1f
            && !animPlayer.IsInTransition(0) 
            && animPlayer.GetCurrentAnimatorStateInfo(0).shortNameHash == Animator.StringToHash(_animNameCompare);
    }

    /// <summary>
    /// A value of 0 means no clip is tracked; each Talk variant starts a clip only in that case and
    /// stores the handle it receives.
    /// </summary>
    int soundHash = 0;
    bool amITalkingSomethingNow = false;

    /// <summary>
    /// Meant to be called every frame. The first call stops all sounds and plays the clip once.
    /// While IsThisClipEnded returns true for the stored handle, IdleTalking is set and the method
    /// returns true. Otherwise the flag is cleared and soundHash goes back to 0, so the next call
    /// starts the clip again.
    /// </summary>
    public bool Talk(string _clipName,bool isStrongNameEqual = false)
    {
        if (soundHash == 0)
        {
            SoundEffectsController.StopAll();
            soundHash = SoundEffectsController.StopAnd_Play_By_Name_Once(_clipName, isStrongNameEqual);
            amITalkingSomethingNow = true;
        }

        //Если клип закончен
        if (SoundEffectsController.IsThisClipEnded(soundHash) == true)
        {
            animPlayer.SetBool("IdleTalking", true);//Мы разговариваем
            return true;
        }
        else
        {
            animPlayer.SetBool("IdleTalking",false);//Мы не разговариваем - стоим в покое
            soundHash = 0;
            return false;
        }
    }

    /// <summary>
    /// Works like Talk but starts the clip with Play_By_Name, without stopping other sounds first.
    /// </summary>
    public bool TalkDelayed(string _clipName)
    {
        if (soundHash == 0)
        {
            soundHash = SoundEffectsController.Play_By_Name(_clipName);
            amITalkingSomethingNow = true;
        }

        //Если клип закончен
        if (SoundEffectsController.IsThisClipEnded(soundHash) == true)
        {
			
            animPlayer.SetBool("IdleTalking", true);//Мы разговариваем
            return true;
        }
        else
        {
            animPlayer.SetBool("IdleTalking", false);//Мы не разговариваем - стоим в покое
            soundHash = 0;
            return false;
        }
    }

    /// <summary>
    /// Starts the clip through Play_By_Name_Delayed and does not set amITalkingSomethingNow.
    /// </summary>
    public bool TalkDelayed(string _clipName, bool isStrongNameEqual)
    {
        if (soundHash == 0)
        {
            soundHash = SoundEffectsController.Play_By_Name_Delayed(_clipName, isStrongNameEqual);
        }

        //Если клип закончен
        if (SoundEffectsController.IsThisClipEnded(soundHash) == true)
        {
            animPlayer.SetBool("IdleTalking", true);//Мы разговариваем
            return true;
        }
        else
        {
            animPlayer.SetBool("IdleTalking", false);//Мы не разговариваем - стоим в покое
            soundHash = 0;
            return false;
        }
    }

    /// <summary>
    /// Lets SoundEffectsController pick one name from the array, then tracks it through the same
    /// soundHash cycle.
    /// </summary>
    public bool TalkDelayed_RandomPhrase(string[] _clipName, bool isStrongNameEqual)
    {
        if (soundHash == 0)
        {
            soundHash = SoundEffectsController.StopAnd_Play_By_Name_Random(_clipName, isStrongNameEqual);
        }

        //Если клип закончен
        if (SoundEffectsController.IsThisClipEnded(soundHash) == true)
        {
            animPlayer.SetBool("IdleTalking", true);//Мы разговариваем
            return true;
        }
        else
        {
            animPlayer.SetBool("IdleTalking", false);//Мы не разговариваем - стоим в покое
            soundHash = 0;
            return false;
        }
    }

    /// <summary>
    /// Clears every piece of talking state, so the next Talk call starts fresh.
    /// </summary>
    public void StopTalking()
    {
        SoundEffectsController.StopAll();
        animPlayer.SetBool("IdleTalking", false);
        soundHash = 0;
        amITalkingSomethingNow = false;
    }

    public void Sit()
    {
        animPlayer.SetBool("sitIdle", true);
    }

    /// <summary>
    /// Raising the event with no subscribers throws a NullReferenceException, so at least one
    /// handler must be attached first.
    /// </summary>
    public void CallAnimEnded()
    {
        OnAnimationEnded();
    }
    public void SimulateIdleTalking(bool _isTalk)
    {
        animPlayer.SetBool("IdleTalking", _isTalk);
    }
    #endregion
}
