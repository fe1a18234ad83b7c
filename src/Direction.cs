public enum Direction {
	None,
	Clockwise,
	CounterClockwise
}
