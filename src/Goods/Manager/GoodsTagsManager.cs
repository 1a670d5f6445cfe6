/*
 * Builds GoodsTags link entities for one goods item from (tag id, tag name) pairs, one entity per
 * pair in input order, and returns them without saving.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Common;

namespace QuaviNia.XTime.Shop.Goods.Manager
{
    public class GoodsTagsManager:CustomDomainService
        
    {
        private readonly ITagsRepository _tagRepository;
        public GoodsTagsManager(ITagsRepository tagRepository) {
            _tagRepository = tagRepository;
        }
        /// <summary>
        /// 新增Many
        /// </summary>
        /// <param name="goodsId"></param>
        /// <param name="tags"></param>
        /// <returns></returns>
        public async Task<List<GoodsTags>> CreateManyAsync(Guid goodsId, List<(Guid, string)> tags)
        {
            // A null or empty list throws BusinessException. Duplicate pairs are not filtered, so
            // each one produces its own entity.
            if (tags.IsNullOrEmpty() || tags.Count==0)
            {
                throw new BusinessException("标签不存在");
            }

            var shopGoodsTags = new List<GoodsTags>();
            foreach (var item in tags)
            {
                shopGoodsTags.Add(new GoodsTags(goodsId: goodsId, tagId: item.Item1, tagName: item.Item2));
            }
            return shopGoodsTags;
        }
    }
}
