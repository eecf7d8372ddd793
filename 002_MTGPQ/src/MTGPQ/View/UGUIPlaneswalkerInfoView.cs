// Plain stand-in of a view: the deck building screen's planeswalker info (no prefab/art/scene); it keeps the mana modifiers and abilities it is set to show.
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerInfoView : MonoBehaviour
    {
        public ManaData ManaModifiers { get; private set; }
        public Planeswalker Planeswalker { get; private set; }

        public void SetManaModifiers(ManaData manaModifiers)
        {
            ManaModifiers = manaModifiers;
        }

        public void SetAbilities(Planeswalker planeswalker, bool locked)
        {
            Planeswalker = planeswalker;
        }
    }
}
