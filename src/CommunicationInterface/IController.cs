/*
 * Declares the single entry point another system calls: CallAPI takes an endpoint string, a
 * business secret, a function name and the request as JSON text or empty, and returns a
 * ReplyEntity.
 */
using CommunicationLib.Entitys;

namespace CommunicationLib.CommunicationInterface
{
    public interface IController
    {
        /// <summary>
        /// 提供给对方调用的接口
        /// </summary>
        /// <param name="in_strEndPoint">结点信息 类似f34ab-bc22-12cd323 这种格式</param>
        /// <param name="in_strSecret">业务密钥</param>
        /// <param name="in_strFun">方法名</param>
        /// <param name="in_strRequest">请求数据 如果没有就传empty 有的话就已json格式传</param>
        /// <returns></returns>
        ReplyEntity CallAPI(string in_strEndPoint, string in_strSecret, string in_strFun, string in_strRequest);
    }
}
