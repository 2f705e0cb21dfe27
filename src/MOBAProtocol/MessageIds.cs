/*
 * Two small message-id enums whose values start at 1.
 */
namespace MOBAProtocol
{
	public enum AIO_MESSAGE_ID
	{
		AIO_MESSAGE_ID_REQ = 1,
		AIO_MESSAGE_ID_NOTIFY = 2,
	}

	public enum RELATION_MESSAGE_ID
	{
		RELATION_MESSAGE_ID_REQ = 1,
	}
}
