/*
 * Specializes the generic entity command invoker for Player; the constructor adds no setup of its
 * own.
 */
using UnityEngine;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player> {
	public PlayerCommandInvoker() {
	}
}
