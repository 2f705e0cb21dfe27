using Moba;

namespace Moba
{
	/// <summary>
	/// 用户输入指令类模版
	/// </summary>
	public abstract class BattleInputArgs
	{
		/// <summary>
		/// 返回ID，需要客户端和服务端搭建统一协议
		/// </summary>
		/// <returns></returns>
		public abstract int GetCmdID();
		/// <summary>
		/// 编码到comm_sync_struct
		/// </summary>
		/// <param name="dt"></param>
		public abstract void EnCode(ref comm_sync_struct dt);

		/// <summary>
		/// 从comm_sync_struct解码
		/// </summary>
		/// <param name="dt"></param>
		public abstract void DeCode(ref comm_sync_struct dt);

		/// <summary>
		/// A readable form of the command. It takes no part in EnCode or DeCode.
		/// </summary>
		public abstract string GetDebugString();
	}
}
