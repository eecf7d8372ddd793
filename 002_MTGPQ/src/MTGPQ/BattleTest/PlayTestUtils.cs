/*
 * Converts a SelectionRequest to a semicolon-separated string and back, so target selections can
 * be recorded and replayed. The string holds status and confirmed-casting, then ids of players,
 * cards, creatures and supports. SelectionRequestFromString resolves each id back to a live object
 * through GameController and Card.GetCardById, using the shared GetTargets helper.
 */
using MTGPQ.Selectors;
using MTGPQ.Controller;
using System;
using System.Collections.Generic;
using System.Text;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.BattleTest
{
    public static class PlayTestUtils
    {
        /// <summary>
        /// Format is "status,confirmed;players;cards;creatures;supports;". Example: status 2,
        /// confirmed, one player "p1", cards "c1" and "c2", none else gives "2,1;p1;c1,c2;;;". A
        /// null request becomes an empty string.
        /// </summary>
        public static string SelectionRequestToString(SelectionRequest pSelectionRequest)
        {
            if (pSelectionRequest == null)
            {
                return string.Empty;
            }

            // Selector Parameters
            StringBuilder pStringBuilder = new StringBuilder(string.Empty);

            string sParams = string.Format("{0},{1}", (int)pSelectionRequest.Status, pSelectionRequest.ConfirmedCasting ? "1" : "0");
            pStringBuilder.Append(sParams);
            pStringBuilder.Append(';');

            if (pSelectionRequest.Players != null && pSelectionRequest.Players.Count > 0)
            {
                for (int i = 0; i < pSelectionRequest.Players.Count; ++i)
                {
                    if (i != 0)
                    {
                        pStringBuilder.Append(',');
                    }

                    pStringBuilder.Append(pSelectionRequest.Players[i].Player.Id);
                }
            }
            // The separator is written even when a group is empty, so each group keeps a fixed
            // position.
            pStringBuilder.Append(';');

            if (pSelectionRequest.Cards != null && pSelectionRequest.Cards.Count > 0)
            {
                for (int i = 0; i < pSelectionRequest.Cards.Count; ++i)
                {
                    if (i != 0)
                    {
                        pStringBuilder.Append(',');
                    }

                    pStringBuilder.Append(pSelectionRequest.Cards[i].Id);
                }
            }
            pStringBuilder.Append(';');

            if (pSelectionRequest.Creatures != null && pSelectionRequest.Creatures.Count > 0)
            {
                for (int i = 0; i < pSelectionRequest.Creatures.Count; ++i)
                {
                    if (i != 0)
                    {
                        pStringBuilder.Append(',');
                    }

                    pStringBuilder.Append(pSelectionRequest.Creatures[i].Id);
                }
            }
            pStringBuilder.Append(';');

            if (pSelectionRequest.Supports != null && pSelectionRequest.Supports.Count > 0)
            {
                for (int i = 0; i < pSelectionRequest.Supports.Count; ++i)
                {
                    if (i != 0)
                    {
                        pStringBuilder.Append(',');
                    }

                    // Supports are written by their card id, matching how the parser resolves them
                    // through Card.GetCardById.
                    pStringBuilder.Append(pSelectionRequest.Supports[i].Card.Id);
                }
            }
            pStringBuilder.Append(';');

            return pStringBuilder.ToString();
        }

        /// <summary>
        /// Adds to the request's existing lists rather than clearing them, so those lists must be
        /// non-null. The first field must hold an integer status, since int.Parse throws on an
        /// empty string. The nested length checks let a shorter string fill only its leading
        /// groups.
        /// </summary>
        public static void SelectionRequestFromString(SelectionRequest pSelectionRequest, string sValue)
        {
            string[] vData = sValue.Split(';');

            string sParams = vData[0];
            string[] vParams = sParams.Split(',');

            int iValue = int.Parse(vParams[0]);
            pSelectionRequest.Status = (SelectionStatus)iValue;

            // Without a second parameter, ConfirmedCasting becomes false.
            bool bConfirmedCasting = vParams.Length > 1 && vParams[1] == "1";
            pSelectionRequest.ConfirmedCasting = bConfirmedCasting;

            if (vData.Length > 1)
            {
                string sParam = vData[1];
                List<PlayerController> lParam = GetTargets(sParam, GameController.Instance.GetPlayerController);

                if (lParam != null)
                {
                    pSelectionRequest.Players.AddRange(lParam);
                }

                if (vData.Length > 2)
                {
                    sParam = vData[2];
                    List<Card> lCards = GetTargets(sParam, Card.GetCardById);

                    if (lCards != null)
                    {
                        pSelectionRequest.Cards.AddRange(lCards);
                    }

                    if (vData.Length > 3)
                    {
                        sParam = vData[3];
                        lCards = GetTargets(sParam, Card.GetCardById);

                        if (lCards != null)
                        {
                            for (int i = 0; i < lCards.Count; ++i)
                            {
                                // Creatures are looked up as cards and then through their Creature
                                // component; supports below use Support the same way.
                                pSelectionRequest.Creatures.Add(lCards[i].GetComponent<Creature>());
                            }
                        }

                        if (vData.Length > 4)
                        {
                            sParam = vData[4];
                            lCards = GetTargets(sParam, Card.GetCardById);

                            if (lCards != null)
                            {
                                for (int i = 0; i < lCards.Count; ++i)
                                {
                                    pSelectionRequest.Supports.Add(lCards[i].GetComponent<Support>());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty field, so callers skip the group. Ids that resolve to
        /// null are logged and left out, so the list may be shorter than the field.
        /// </summary>
        private static List<T> GetTargets<T>(string sParam, Func<string, T> funcGetTarget)
        {
            List<T> lParam = null;

            if (!string.IsNullOrEmpty(sParam))
            {
                string[] vParam = sParam.Split(',');

                if (vParam.Length > 0)
                {
                    lParam = new List<T>(vParam.Length);
                    for (int i = 0; i < vParam.Length; ++i)
                    {
                        T pParam = funcGetTarget(vParam[i]);
                        if (pParam != null)
                        {
                            lParam.Add(pParam);
                        }
                        else
                        {
                            Debug.LogError($"Could not find target type {typeof(T).Name} with id \"{vParam[i]}\"");
                        }
                    }
                }
            }
            return lParam;
        }
    }
}
