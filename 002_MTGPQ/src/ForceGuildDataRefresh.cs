/*
 * Any pointer click on this object calls GetPlayerGuildData on the assigned guild controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ForceGuildDataRefresh : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private GuildController _controller;
    public void OnPointerClick(PointerEventData eventData)
    {
        _controller.GetPlayerGuildData();
    }
}
