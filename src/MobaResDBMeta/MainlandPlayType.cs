/*
 * Play modes of a mainland, numbered 0 to 12: none, the PK modes for 1V1, 3V3 and 5V5 in their
 * practice, casual or formal forms, the IOB modes, 5vsAI and the async arena.
 */
namespace MobaResDBMeta
{
	public enum MainlandPlayType
	{
		MainlandPlayType_None = 0,
		Type_PKMode_1V1_Practice = 1,
		Type_PKMode_1V1_Formal = 2,
		Type_PKMode_3V3_Practice = 3,
		Type_PKMode_3V3_Casual = 4,
		Type_PKMode_3V3_Formal = 5,
		Type_PKMode_5V5_Casual = 6,
		Type_PKMode_5V5_Formal = 7,
		MainlandPlayType_1VIOB = 8,
		MainlandPlayType_5VIOB = 9,
		MainlandPlayType_5VIOBDouble = 10,
		MainlandPlayType_5vsAI = 11,
		ASYNCARENA_1V1 = 12,
	}
}
