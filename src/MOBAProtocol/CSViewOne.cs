/*
 * An empty class that does not derive from ProtoData.
 */
namespace MOBAProtocol
{
	public class CSViewOne
	{
	}
}
