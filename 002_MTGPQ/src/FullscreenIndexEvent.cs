/*
 * A UnityEvent that carries one int argument and adds no members.
 */
using UnityEngine;
using UnityEngine.Events;

public class FullscreenIndexEvent : UnityEvent<int>
{
}
