namespace GarriRel.message
{
	/// <summary>
	/// 职责：实现消息端口型终端的所有功能
	/// </summary>
	public interface ITerminal
	{
		/// <summary>
		/// Lets a class expose the Terminal it uses for messaging.
		/// </summary>
		Terminal Terminal { get;}
	}
}
