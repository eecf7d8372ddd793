/*
 * A scene singleton that turns prefabs and sprites assigned in the inspector into game-scene views
 * and effects. Buttons, floating texts, popups and player views are either instantiated or spawned
 * from the game-scene pool. They are then passed to ReparentUIObject, which attaches them to the
 * main canvas at a given local position and a fixed sibling slot. Card, creature and mana-count
 * views are returned without reparenting, so callers place them. Lookup methods map gem types,
 * mana colours and evergreen types to sprites or prefabs, and the sprite lookups log a warning and
 * return null for values without a case.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PathologicalGames;
using MTGPQ.Context;
using MTGPQ.Model;
using Lorrorio.Core;
using Lorrorio.UI;

namespace MTGPQ.View
{
	public class UGUIViewFactory : SingletonBehaviour<UGUIViewFactory>
	{
		#region Inpsector

		/// <summary>
		/// These icons serve both gem types and mana colours, so the piece-type and mana-colour
		/// lookups return the same sprite for a given colour.
		/// </summary>
		[Header( "Icon Pieces" )]
		[SerializeField]
		private Sprite		iconPieceWhite;
		[SerializeField]
		private Sprite		iconPieceBlue;
		[SerializeField]
		private Sprite		iconPieceBlack;
		[SerializeField]
		private Sprite		iconPieceGreen;
		[SerializeField]
		private Sprite		iconPieceRed;
		[SerializeField]
		private Sprite		iconPieceColorless;
		[SerializeField]
		private Sprite		iconPiecePlaneswalker;
		[SerializeField]
		private Sprite		iconExperienceCounter;

		/// <summary>
		/// Parent for every reparented UI object. If it is left empty in the inspector, it is found
		/// on first use by the "mainCanvas" tag and then kept.
		/// </summary>
		[Header( "Canvas" )]
		[SerializeField]
		private Canvas		canvas;

		[Header( "ManaCount" )]
		[SerializeField]
		private GameObject	prefabManaCount;

		[Header( "Popup" )]
		[SerializeField]
		private GameObject	prefabPopupMessage;
		[SerializeField]
		private GameObject	prefabPopupDescription;
		[SerializeField]
		private GameObject	prefabButtonCancel;
		[SerializeField]
		private GameObject	prefabButtonSelect;

		[Header( "Cards" )]
		[SerializeField]
		private GameObject	prefabMiniCard;
		[SerializeField]
		private GameObject	prefabVisibleCard;
		[SerializeField]
		private GameObject	prefabHiddenCard;

		[SerializeField]
		private GameObject  prefabCreatureLeft;
		[SerializeField]
		private GameObject  prefabCreatureRight;
		[SerializeField]
		private GameObject	prefabCreatureSelection;
		[SerializeField]
		private GameObject	prefabItem;

        [Header( "a" )]
        [SerializeField]
        private GameObject prefabPiece;
        [SerializeField]
        private GameObject prefabSpace;

        [Header( "Gems" )]
		[SerializeField]
		private GameObject	prefabMatchWhite;
		[SerializeField]
		private GameObject	prefabMatchBlue;
		[SerializeField]
		private GameObject	prefabMatchBlack;
		[SerializeField]
		private GameObject	prefabMatchGreen;
		[SerializeField]
		private GameObject	prefabMatchRed;

		[SerializeField]
		private GameObject	prefabDestroyedRow;
		[SerializeField]
		private GameObject	prefabDestroyedColumn;

		[Header( "Damage Texts" )]
		[SerializeField]
		private GameObject	prefabDamage;
		[SerializeField]
		private GameObject  prefabDamageEnraged;
		[SerializeField]
		private GameObject	prefabHeal;

		[Header( "Mana Gain Text" )]
		[SerializeField]
		private GameObject prefabManaTextWhite;
		[SerializeField]
		private GameObject prefabManaTextBlue;
		[SerializeField]
		private GameObject prefabManaTextBlack;
		[SerializeField]
		private GameObject prefabManaTextGreen;
		[SerializeField]
		private GameObject prefabManaTextRed;
		[SerializeField]
		private GameObject prefabManaTextColorless;
		[SerializeField]
		private GameObject prefabManaTextVoid;

		[Header( "Mana" )]
		[SerializeField]
		private GameObject prefabManaBlack;
		[SerializeField]
		private GameObject prefabManaWhite;
		[SerializeField]
		private GameObject prefabManaBlue;
		[SerializeField]
		private GameObject prefabManaRed;
		[SerializeField]
		private GameObject prefabManaGreen;
		[SerializeField]
		private GameObject prefabManaColorless;
		[SerializeField]
		private GameObject _color;
		#endregion

		/// <summary>
		/// Attaches a new UI object to the canvas, resets its scale to one and sets its local
		/// position, so every UI element made here shares one canvas space.
		/// </summary>
		private void ReparentUIObject( GameObject obj, Vector3 position )
		{
			// The found canvas is stored in the field, so the tag search runs only while the field
			// is unset.
			if ( null == canvas )
				canvas = GameObject.FindWithTag( "mainCanvas" ).GetComponent<Canvas>();

			// SetParent keeps the world position by default, which is why scale and local position
			// are overwritten right after.
			obj.transform.SetParent( canvas.transform );
			obj.transform.localScale 	= Vector3.one;
			obj.transform.localPosition = position;

			// The object is now the last child, so childCount - 3 puts it in front of the last two
			// earlier children. With 10 children it gets index 7, and the former children at 7 and
			// 8 move to 8 and 9, drawing on top of it.
			obj.transform.SetSiblingIndex( canvas.transform.childCount - 3 );
		}

		public Button CreateCancelButton( Vector3 position )
		{
			// Each call makes a new copy rather than a pooled one and returns its Button, so the
			// caller can attach listeners.
			GameObject tButton = Instantiate( prefabButtonCancel );
			ReparentUIObject( tButton, position );
			return tButton.GetComponent<Button>();
		}

		public EventTrigger CreateSelectButton( Vector3 position )
		{
			// Returns an EventTrigger instead of a Button, so the caller subscribes to pointer
			// events directly.
			GameObject tButton = Instantiate( prefabButtonSelect );
			ReparentUIObject( tButton, position );
			return tButton.GetComponent<EventTrigger>();
		}



		public UGUIDamageText CreateDamageText( bool enraged = false )
		{

			// The enraged flag only chooses between the two prefabs. The result is read through
			// the same UGUIDamageText component either way.
			GameObject damageText = Instantiate( enraged ? prefabDamageEnraged : prefabDamage );
		
			ReparentUIObject( damageText, Vector3.zero );
			return damageText.GetComponent<UGUIDamageText>();
		}

		public UGUIDamageText CreateManaText( GemType color )
        {
			GameObject tMana = null;
			// Floating mana-gain text reuses the damage-text component. The switch covers seven
			// gem types, and Void has its own prefab.
			switch( color )
			{
				case GemType.White:
					tMana = prefabManaTextWhite;
					break;
				case GemType.Blue:
					tMana = prefabManaTextBlue;
					break;
				case GemType.Black:
					tMana = prefabManaTextBlack;
					break;
				case GemType.Green:
					tMana = prefabManaTextGreen;
					break;
				case GemType.Red:
					tMana = prefabManaTextRed;
					break;
				case GemType.Colorless:
					tMana = prefabManaTextColorless;
					break;
				case GemType.Void:
					tMana = prefabManaTextVoid;
					break;
			}
			GameObject manaText = Instantiate( tMana );

			// Starts at the canvas origin, like the other floating texts.
			ReparentUIObject( manaText, Vector3.zero );
			return manaText.GetComponent<UGUIDamageText>();
		}

		public UGUIDamageText CreateHealText()
		{
			GameObject healText = Instantiate( prefabHeal );
			ReparentUIObject( healText, Vector3.zero );
			return healText.GetComponent<UGUIDamageText>();
		}

        // Popups and Text Boxes
        // ============================================

        public UGUIPopupView CreatePopupMessageView()
        {
            // Message popups come from the shared game-scene pool, while description popups are
            // newly instantiated each time; both are reparented to the canvas.
            GameObject viewObj = PoolManager.Pools[Constants.kGameSceneViewPoolName].Spawn(prefabPopupMessage).gameObject;
            ReparentUIObject( viewObj, Vector3.zero );
            var view = viewObj.GetComponent<UGUIPopupView>();
            return view;
        }

        /// <summary>
        /// Creates Card/Creature UI Description element.
        /// </summary>
        public UGUIPopupView CreatePopupDescriptionView()
        {
            GameObject viewObj = Instantiate( prefabPopupDescription );
            ReparentUIObject( viewObj, Vector3.zero );
            var view = viewObj.GetComponent<UGUIPopupView>();
            return view;
        }

        public UGUICreatureView CreateCreatureView(bool left)
        {
            // The left flag picks one of two prefabs. The view is spawned from the pool and is not
            // reparented, so the caller sets its parent.
            GameObject card = PoolManager.Pools[Constants.kGameSceneViewPoolName].Spawn(left ? prefabCreatureLeft : prefabCreatureRight).gameObject;
            return card.GetComponent<UGUICreatureView>();
        }

        public UGUICreatureSelectionView CreateCreatureSelectionView()
        {
			GameObject card = Instantiate( prefabCreatureSelection );
			ReparentUIObject( card, Vector3.zero );
            return card.GetComponent<UGUICreatureSelectionView>();
        }

		public UGUIMiniCardView CreateMiniCardView()
		{
			// Pooled and not reparented, like creature views.
			GameObject card = PoolManager.Pools[Constants.kGameSceneViewPoolName].Spawn(prefabMiniCard).gameObject;
			return card.GetComponent<UGUIMiniCardView>();
		}

		public UGUICardView CreateVisibleCardView()
		{
			GameObject card = PoolManager.Pools[Constants.kGameSceneViewPoolName].Spawn(prefabVisibleCard).gameObject;
			UIHoldAndDrag holdAndDrag = card.GetComponent<UIHoldAndDrag>();

			// The drag parent is assigned on each spawn, including reused pool instances, so
			// dragged cards always move under the shared animation parent from the game context.
			holdAndDrag.ParentOnDrag = GameContext.Instance.AnimationParent;

			return card.GetComponent<UGUICardView>();
		}

		public UGUICardView CreateHiddenCardView()
		{
			// Same setup as visible cards, using the hidden-card prefab.
			GameObject card = PoolManager.Pools[Constants.kGameSceneViewPoolName].Spawn(prefabHiddenCard).gameObject;
			UIHoldAndDrag holdAndDrag = card.GetComponent<UIHoldAndDrag>();

			holdAndDrag.ParentOnDrag = GameContext.Instance.AnimationParent;

			return card.GetComponent<UGUICardView>();
		}

		public UGUIPlayerView CreatePlayerView()
		{
			// Built from an empty GameObject instead of a prefab. The view component is added
			// after reparenting, so it starts under the canvas.
			GameObject player = new GameObject( "PlayerView" );
			ReparentUIObject( player, Vector3.zero );
			return player.AddComponent<UGUIPlayerView>();
		}

		public UGUITargetSelectionView CreateTargetSelectionView()
		{
			GameObject player = new GameObject( "TargetSelectionView" );
			ReparentUIObject( player, Vector3.zero );
			return player.AddComponent<UGUITargetSelectionView>();
		}

		public Sprite GetSpriteForEvergreen( Data.EvergreenType pType )
		{
			// Only ExperienceCounter has a sprite; any other evergreen type logs a warning and
			// returns null.
			switch ( pType )
			{
			case Data.EvergreenType.ExperienceCounter:
				return iconExperienceCounter;
			}

			Debug.LogWarning( string.Format( "[UGUIViewFactory] No sprite available for Evergreen '{0}'", pType.ToString() ) );
			return null;
		}

		public Sprite GetSpriteForPieceType( Data.ManaColor eManaColor )
		{
			// Converts the mana colour to a gem type and reuses the gem switch, so both overloads
			// share one mapping.
			return GetSpriteForPieceType( Gem.ManaColorToGemType( eManaColor ) );
		}

        public Sprite GetSpriteForPieceType(GemType type)
        {
			// Planeswalker has its own icon. Types without a case, such as Void, log a warning and
			// return null.
			switch ( type )
			{
				case GemType.White:
					return iconPieceWhite;
				case GemType.Blue:
					return iconPieceBlue;
				case GemType.Black:
					return iconPieceBlack;
				case GemType.Colorless:
					return iconPieceColorless;
				case GemType.Red:
					return iconPieceRed;
				case GemType.Green:
					return iconPieceGreen;
				case GemType.Planeswalker:
					return iconPiecePlaneswalker;
			}

			Debug.LogWarning( string.Format( "[UGUIViewFactory] No sprite available for PieceType '{0}'", type ) );
			return null;
		}

		public GameObject GetManaForColor( Data.ManaColor color )
		{
			GameObject gameObject = null;
			switch ( color )
			{
				case Data.ManaColor.White:
					gameObject = prefabManaWhite;
					break;
				case Data.ManaColor.Blue:
					gameObject = prefabManaBlue;
					break;
				case Data.ManaColor.Black:
					gameObject = prefabManaBlack;
					break;
				case Data.ManaColor.Green:
					gameObject = prefabManaGreen;
					break;
				case Data.ManaColor.Red:
					gameObject = prefabManaRed;
					break;
				case Data.ManaColor.Colorless:
					gameObject = prefabManaColorless;
					break;
			}
			// Returns a new instance with no parent, so the caller handles placement.
			return Instantiate( gameObject );
		}

		public Sprite GetSpriteForManaColor( Data.ManaColor color )
		{
			// Uses the same icon fields as the piece-type lookup, switched directly on the mana
			// colour.
			switch( color )
			{
			    case Data.ManaColor.White:
				    return iconPieceWhite;
			    case Data.ManaColor.Blue:
				    return iconPieceBlue;
			    case Data.ManaColor.Black:
				    return iconPieceBlack;
			    case Data.ManaColor.Green:
				    return iconPieceGreen;
			    case Data.ManaColor.Red:
				    return iconPieceRed;
			    case Data.ManaColor.Colorless:
				    return iconPieceColorless;
			}

            Debug.LogWarning( string.Format( "[UGUIViewFactory] No sprite available for ManaColor '{0}'", color ) );
			return null;
		}


		public UGUIManaCountView CreateManaCount( Data.ManaColor color, int count )
		{
			// Instantiated without reparenting. The colour, its icon and the count are set before
			// returning, and a colour with no icon leaves the image sprite null after the warning.
			GameObject manaCountObj = Instantiate( prefabManaCount );
			UGUIManaCountView manaCount = manaCountObj.GetComponent<UGUIManaCountView>();
			manaCount.AssociatedColor 	= color;
			manaCount.ColorImage.sprite = GetSpriteForManaColor( color );
			manaCount.Count 			= count;
			return manaCount;
		}

		public void CreateMatchParticleAtPosition( Vector3 position, GemType type )
		{
			GameObject prefab = null;
			// Colorless and Planeswalker reuse the white match effect. Any other type without a
			// case logs a warning and spawns nothing.
			switch( type )
			{
				case GemType.White:
					prefab = prefabMatchWhite;
					break;
				case GemType.Blue:
					prefab = prefabMatchBlue;
					break;
				case GemType.Black:
					prefab = prefabMatchBlack;
					break;
				case GemType.Green:
					prefab = prefabMatchGreen;
					break;
				case GemType.Red:
					prefab = prefabMatchRed;
					break;
				case GemType.Colorless:
					prefab = prefabMatchWhite;
					break;
				case GemType.Planeswalker:
					prefab = prefabMatchWhite;
					break;
			}

			if ( null == prefab )
			{
				Debug.LogWarning( string.Format( "[UGUIViewFactory] No particle prefab available for PieceType '{0}'", type ) );
				return;
			}
			
			// Spawned at the given world position with no rotation and no parent, unlike the UI
			// elements above.
			Instantiate( prefab, position, Quaternion.identity );
		}

		public void CreateRowParticleAtPosition( Vector3 position )
		{
			// Keeps the prefab's own rotation, so the effect's orientation is set in the prefab;
			// the column effect below works the same way.
			Instantiate( prefabDestroyedRow, position, prefabDestroyedRow.transform.rotation );
		}

		public void CreateColumnParticleAtPosition( Vector3 position )
		{
			Instantiate( prefabDestroyedColumn, position, prefabDestroyedColumn.transform.rotation );
		}

		public GameObject CreateColor()
		{
			// Instantiated as it is, with no reparenting.
			return Instantiate( _color );
		}
	}
}
