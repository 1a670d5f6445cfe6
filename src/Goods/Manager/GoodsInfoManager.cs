/*
 * Creates and edits goods info entities that hold a goods item's content and config text for a
 * site. No repository is involved: every method does its work synchronously inside its task, and
 * nothing is saved.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Goods.Manager
{
    public class GoodsInfoManager:CustomDomainService
        
    {

        public async Task<GoodsInfo> CreateAsync(
            Guid siteId, string siteCode, Guid goodsId, string content, string config)
        {
            var shopGoodsInfo = new GoodsInfo(siteId, siteCode, goodsId, content, config);
            return shopGoodsInfo;
        }

        /// <summary>
        /// 更新 Content
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public async Task UpdateContentAsync(GoodsInfo goodsInfo, string content)
        {
            goodsInfo.Content = content;
        }
        /// <summary>
        /// 更新 Config
        /// </summary>
        /// <param name="goodsInfo"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public async Task UpdateConfigAsync(GoodsInfo goodsInfo, string config)
        {
            // Replaces the whole config string; nothing is merged with the previous value.
            goodsInfo.Config = config;
        }
    }
}
