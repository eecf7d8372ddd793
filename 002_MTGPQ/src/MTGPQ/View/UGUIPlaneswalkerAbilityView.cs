// Plain stand-in of a view: one ability of a planeswalker, unlocked or locked (no prefab/art/scene); it keeps what it is set up with.
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerAbilityView : MonoBehaviour
    {
        public Planeswalker Planeswalker { get; private set; }
        public PlaneswalkerAbilityData Ability { get; private set; }
        public bool Locked { get; private set; }

        public void Setup(Planeswalker planeswalker, PlaneswalkerAbilityData ability, bool locked)
        {
            Planeswalker = planeswalker;
            Ability = ability;
            Locked = locked;
        }
    }
}
