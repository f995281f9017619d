/// <summary>
/// Enum aliases: Cap, Glass, Scarf and Ball share value 12.
/// </summary>
internal enum TotalItem
{
		Dress = 10,
		Cap = 12,
		Glass = 12,
		Scarf = 12,
		Ball = 12
}
