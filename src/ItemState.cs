public enum ItemState {
	InGame,
	InInventory,
	InUse
}
