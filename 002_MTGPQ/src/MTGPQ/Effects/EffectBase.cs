/*
 * Base Unity component for card effects: it finds the Card and PlayerController on its own
 * GameObject lazily, registers itself with the Card in Awake and unregisters in OnDestroy. It also
 * carries source, duration and lifetime data. CopyEffect clones that data from another effect, and
 * OnRemove is the coroutine hook that marks the effect as being removed. Subclasses that override
 * Awake must call base.Awake, or the card never learns of the effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solmevio.Utils.Extensions;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Controller;

namespace MTGPQ.Effects
{
public abstract class EffectBase : Lorrorio.Core.CoreMonoBehaviour, IEffect
{
	private Card m_pCard;
	private PlayerController m_PlayerController;

	private PlayerController _sourceController;
	private Card _sourceCard;
	private object _sourceAction;
	private DurationType _durationType;
	private LifeTimeType m_eLifeTimeType;
	private int _numTurnsDuration;
	private bool _staticPermanent;
	private bool _shownIconAnimation;
	/// <summary>
	/// Starts true for each new instance; CopyEffect overwrites it when the source is another
	/// EffectBase.
	/// </summary>
	private bool _newlyCreated = true;

	/// <summary>
	/// Caches the Card found on this GameObject; while none is found the lookup repeats on every
	/// call, so a Card added later is still picked up.
	/// </summary>
	public MTGPQ.Model.Card GetCard()
	{
		if(m_pCard == null)
		{
			m_pCard = GetComponent<MTGPQ.Model.Card>();
		}

		return m_pCard;
	}

	public MTGPQ.Controller.PlayerController GetPlayerController()
	{
		if(m_PlayerController == null)
		{
			m_PlayerController = GetComponent<MTGPQ.Controller.PlayerController>();
		}

		return m_PlayerController;
	}

	public bool IsBeingRemoved
    {
        get;
        private set;
    }

	public PlayerController SourceController
    {
        get { return _sourceController; }
        set { _sourceController = value; }
    }

    public Card SourceCard
    {
        get { return _sourceCard; }
        set { _sourceCard = value; }
    }

    public object SourceAction
    {
        get { return _sourceAction; }
        set { _sourceAction = value; }
    }

    public DurationType DurationType
    {
        get { return _durationType; }
        set { _durationType = value; }
    }

    public bool IsStaticPermanent
    {
        get { return _staticPermanent; }
        set { _staticPermanent = value; }
    }

    public int NumTurnsDuration
    {
        get { return _numTurnsDuration; }
        set { _numTurnsDuration = value; }
    }

    public bool ShownIconAnimation
    {
        get { return _shownIconAnimation; }
        set { _shownIconAnimation = value; }
    }
	
    public bool NewlyCreated
    {
        get { return _newlyCreated; }
        set { _newlyCreated = value; }
    }

	public LifeTimeType GetLifeTimeType ()
	{
		return m_eLifeTimeType;
	}

	public void SetLifeTimeType (LifeTimeType eLifeTimeType)
	{
		m_eLifeTimeType = eLifeTimeType;
	}

	/// <summary>
	/// Calls the Has extension on the argument and passes the stored lifetime to it, so the
	/// argument is the receiver of the test.
	/// </summary>
	public bool HasLifeTimeType (LifeTimeType eLifeTimeType)
	{
		return eLifeTimeType.Has(m_eLifeTimeType);
	}

	protected virtual void Awake ()
	{
		OnAdd();
	}

	protected virtual void Start ()
	{

	}

	protected virtual void OnDestroy ()
	{
		if (GetCard () != null)
		{
			GetCard ().OnRemoveEffect (this);
		}
	}

	protected virtual void OnAdd ()
	{
		if(GetCard() != null)
		{
			GetCard().OnAddEffect(this);
		}
	}

	/// <summary>
	/// Being an iterator, the body runs only when the enumerator is first advanced, so
	/// IsBeingRemoved stays false until then.
	/// </summary>
	public virtual System.Collections.IEnumerator OnRemove ()
	{
		IsBeingRemoved = true;

		yield break;
	}

	public virtual void CopyEffect(IEffect other)
	{
        _sourceCard = other.SourceCard;
        _sourceController = other.SourceController;
        _sourceAction = other.SourceAction;
        _durationType = other.DurationType;
        m_eLifeTimeType = other.GetLifeTimeType();
        _numTurnsDuration = other.NumTurnsDuration;
        IsBeingRemoved = other.IsBeingRemoved;

        // These three flags are read only from another EffectBase; for other IEffect
        // implementations they keep their current values. The cached card and controller are never
        // copied, so the copy stays bound to its own GameObject.
        EffectBase otherBase = other as EffectBase;
        if (otherBase != null)
        {
            _shownIconAnimation = otherBase.ShownIconAnimation;
            _newlyCreated = otherBase.NewlyCreated;
            _staticPermanent = otherBase.IsStaticPermanent;
        }
    }
}
}
