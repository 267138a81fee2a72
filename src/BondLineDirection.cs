public enum BondLineDirection
{
	Attract,
	Repel
}
