using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// Adds product lookup and GetMP on top of IApolloPayService. Both report only through their
    /// callbacks.
    /// </summary>
    public interface IiMSDKPayService : IApolloServiceBase, IApolloPayService
    {
        /// <summary>
        /// API版本3.1支持，批量查询商品
        /// </summary>
        /// <param name="ProductIds">商品Id的集合</param>
        /// <param name="callback">回调函数</param>
        void GetProducts(List<string> ProductIds, GetProductsCallBack callback);

        /// <summary>
        /// API版本3.1支持，判断玩家是否购买过iMSDK定义的月卡(原生渠道支持, 欧美版本除外)
        /// </summary>
        void GetMP(IMSDKPayInfo payInfo, GetMPCallBack callBack);
    }
}
