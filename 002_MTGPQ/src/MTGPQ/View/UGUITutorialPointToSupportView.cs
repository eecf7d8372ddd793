/*
 * Points a tutorial arrow at a board cell. It searches each player's board, in controller order,
 * for a target and turns it into a board point. It then moves the pointer there in linear steps
 * from positions set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Model;
using System.Collections.Generic;

namespace MTGPQ.View
{
	public class UGUITutorialPointToSupportView : UGUITutorialPopupGenericView
	{
		[SerializeField]
		private Vector3		m_vStart;
		[SerializeField]
		private Vector3		m_vStep;

		public Transform	m_tContentPointer;

		public void SetGemTypes( bool bGraveyard )
		{
			Point tBoardPoint = null;
			foreach ( var tPlayerController in Controller.GameController.Instance.GetPlayerControllers() )
			{
				// Stays -1 when bGraveyard is false or no graveyard gem exists, which leaves the
				// point null and the pointer unmoved.
				int iIndex = -1;

				List<Gem> tGems = tPlayerController.BoardController.Board.Gems;
				for ( int i = 0; i < tGems.Count; i ++ )
				{
					Gem gem = tGems[i];
					if ( bGraveyard && gem.IsGraveyardGem )
					{
						iIndex = i;
						break;
					}
				}
				if ( iIndex >= 0 )
				{
					tBoardPoint = tPlayerController.BoardController.IndexToPoint( iIndex );
					break;
				}
			}
			SetArrowPoint( tBoardPoint );
		}

		public void SetCardId( string sId )
		{
			Point	tBoardPoint = null;

			foreach ( var tPlayerController in Controller.GameController.Instance.GetPlayerControllers() )
			{
				var tSupport = tPlayerController.BattlefieldController.GetSupportByStaticID( sId );
				if ( tSupport != null )
				{
					tBoardPoint = tPlayerController.BoardController.GetSupportPoint( tSupport.Card );
					break;
				}
			}
			SetArrowPoint( tBoardPoint );
		}

		public void SetArrowPoint( Point pBoardPoint )
		{
			if ( pBoardPoint != null && m_tContentPointer != null )
			{
				var vPos = m_tContentPointer.localPosition;
				// With m_vStart.x 10 and m_vStep.x 60, column 2 gives 10 + 50 * 2 = 110.
				vPos.x = m_vStart.x + ( ( m_vStep.x - m_vStart.x ) * pBoardPoint.X );
				vPos.y = m_vStart.y + ( ( m_vStep.y - m_vStart.y ) * pBoardPoint.Y );
				m_tContentPointer.localPosition = vPos;
			}
		}

	}
}
