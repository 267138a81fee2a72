public enum Polarity
{
	Neutral,
	Positive,
	Negative,
	Changeable
}
