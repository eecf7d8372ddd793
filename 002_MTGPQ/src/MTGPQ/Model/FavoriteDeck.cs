/*
 * Wraps a FavoriteDeckInfo and exposes its ids. SetDeckInfo replaces the held info, while
 * SetDeckId edits DeckId on whichever info is currently held.
 */
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class FavoriteDeck
	{
		private FavoriteDeckInfo m_pInfo = null;

        public FavoriteDeck(FavoriteDeckInfo pInfo)
		{
			SetDeckInfo(pInfo);
		}

		public string GetId()
		{
			return m_pInfo.Id;
		}

		public string GetStaticId()
		{
			return m_pInfo.StaticId;
		}
		
		public void SetDeckInfo(FavoriteDeckInfo pInfo)
		{
			m_pInfo = pInfo;
		}

		public string GetDeckId()
		{
			return m_pInfo.DeckId;
		}

		public void SetDeckId(string sDeckId)
		{
			m_pInfo.DeckId = sDeckId;
		}
    }

}
