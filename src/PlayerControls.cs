/*
 * Registers a PlayerControlsBase component under Input in Unity's component menu.
 */
using UnityEngine;
using InControl;

[AddComponentMenu( "Input/PlayerControls" )]
public class PlayerControls : PlayerControlsBase
{
}
