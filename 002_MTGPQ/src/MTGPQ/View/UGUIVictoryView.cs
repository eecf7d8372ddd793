/*
 * Shows the end-of-game menu with the winner's name and a Quit button that invokes the
 * dispatcher's quit event with false.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Events;
namespace MTGPQ.View
{
    public class UGUIVictoryView : MenuViewBase
    {
        /// <summary>
        /// Must be set before Quit is clicked.
        /// </summary>
        public IGameEventDispatcher dispatcher { get; set; }
        [SerializeField]
        Text _winnerName;
        
        public void Show(string winnerName)
        {
            base.Show();
            _winnerName.text = "Winner : " + winnerName;
            CreateButton("Quit", OnQuitClick);
        }
        void OnQuitClick()
        {
            dispatcher.OnQuitGame.Invoke(false);
        }
    }
}
