using UnityEngine;

/// <summary>
/// NGUI drag-and-drop item that marks a finished drag, which LevelTwo reads and clears.
/// </summary>
public class UIDragDropItem2 : UIDragDropItem {

	public bool isEndDragDrop;

	protected override void OnDragDropRelease (GameObject surface) {
		base.OnDragDropRelease (surface);
		isEndDragDrop = true;
	}
}
