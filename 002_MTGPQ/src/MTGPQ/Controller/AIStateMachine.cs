/*
 * Runs the AI turn as a StateKitLite loop: Reorder, then ExileCardFromHand, UseAbility and
 * UseVanguardAbility. From there it goes either to Swap and back to Reorder, or to
 * RetryUseVanguardAbility and back to UseVanguardAbility. Each Enter handler runs one resolver on
 * the shared AIInputController. Each Tick handler moves on once CanChangeToOtherState allows it.
 * Initialize has to run first, because it finds or adds the AIInputController and sets Reorder as
 * the starting state.
 */
using UnityEngine;
using Prime31.StateKitLite;
using System.Collections.Generic;

using Solmevio;
using MTGPQ.Model;
using MTGPQ.Utilities;

namespace MTGPQ.Controller
{
	public enum AIState
	{
		ExileCardFromHand,
		Reorder,
		UseAbility,
		UseVanguardAbility,
		Swap,
		RetryUseVanguardAbility,
		_
	}

	public class AIStateMachine : StateKitLite<AIState>
	{
		private AIInputController m_pAIInputController;
		
		/// <summary>
		/// True only when the last UseVanguardAbility_Enter actually ran the resolver.
		/// UseVanguardAbility_Tick uses it to pick the next state.
		/// </summary>
		private bool m_bTriggeredVanguardAbility;
	
		public void Initialize()
		{
			if(m_pAIInputController == null)
			{
				m_pAIInputController = GetComponent<AIInputController>();
				
				if(m_pAIInputController == null)
				{
					m_pAIInputController = gameObject.AddComponent<AIInputController>();
				}
			}
			
			initialState = AIState.Reorder;
		}
	
		void ExileCardFromHand_Enter()
		{
			m_pAIInputController.ExileCardFromHandResolver.Execute();
            m_pAIInputController.PlayerController.CardController.UpdateView();
		}

		void ExileCardFromHand_Tick()
        {
            if( CanChangeToOtherState() )
			{
				currentState = AIState.UseAbility;
			}
		}
		
		void Reorder_Enter()
		{
			m_pAIInputController.CardSwapResolver.Execute();
			m_pAIInputController.PlayerController.CardController.UpdateView();
		}
	
		void Reorder_Tick()
		{
			if(CanChangeToOtherState())
			{
				currentState = AIState.ExileCardFromHand;
			}
		}
		
		void UseAbility_Enter()
		{
			m_pAIInputController.PlaneswalkerAbilityResolver.Execute();
        }
		
		void UseAbility_Tick()
		{
			if(CanChangeToOtherState())
			{
				currentState = AIState.UseVanguardAbility;
			}
		}
	
		void UseVanguardAbility_Enter()
		{
			m_bTriggeredVanguardAbility = false;
			
			bool canUseVanguardAbility = false;
			
			CardStack supports = m_pAIInputController.PlayerController.BattlefieldController.Battlefield.Supports;
			List<Card> cards = new List<Card>(supports.GetCards());
			foreach(Card card in cards)
			{
				// One enabled support card with ability charges is enough to allow a roll.
				if(!card.IsDisabled && card.HasAbilityCharges())
				{
					canUseVanguardAbility = true;
					break;
				}
			}
			
			if(canUseVanguardAbility)
			{
				float probability = GameUtility.GetConfigurationValueFloat("use_vanguard_ability_probability", 0F);
				float mod = GameController.Instance.GetRandomScopeBattle().Range(0F, 1F);
				// Random draw in the range 0 to 1 against the configured probability. For example,
				// with a probability of 0.3 a draw of 0.25 uses the ability and a draw of 0.4 does
				// not. The probability defaults to 0 when the setting is absent.
				if(mod <= probability)
				{
					m_pAIInputController.VanguardAbilityResolver.Execute();
					m_bTriggeredVanguardAbility = true;
				}
			}
		}
		
		void UseVanguardAbility_Tick()
		{
			if(CanChangeToOtherState())
			{
				if(m_bTriggeredVanguardAbility)
				{
					// The retry state has no Enter handler, so it only waits out the delay and
					// then re-enters UseVanguardAbility, which rolls again. The AI keeps using
					// vanguard abilities until no charges remain or a roll fails.
					currentState = AIState.RetryUseVanguardAbility;
				}
				else
				{
					currentState = AIState.Swap;
				}
			}
		}
		
		void Swap_Enter()
		{
			m_pAIInputController.GemSwapResolver.Execute();
		}
		
		void Swap_Tick()
		{
			if(CanChangeToOtherState())
			{
				currentState = AIState.Reorder;
			}
		}
		
		void RetryUseVanguardAbility_Tick()
		{
			if(CanChangeToOtherState())
			{
				currentState = AIState.UseVanguardAbility;
			}
		}
	
		/// <summary>
		/// Both checks must pass: the board is unlocked and more than m_fMinimumElapsedTime seconds
		/// have passed in the current state.
		/// </summary>
		private bool CanChangeToOtherState()
		{
            // just in case some others smart behaviours are locking the board.
			return !m_pAIInputController.BoardController.Locked && elapsedTimeInState > m_fMinimumElapsedTime;
		}
		
  		private float m_fMinimumElapsedTime = 0.1f;
	}
}
