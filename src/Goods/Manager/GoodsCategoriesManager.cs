/*
 * Builds goods-to-category link entities after checking that each referenced category exists in
 * the category repository, then copies that category's Id and Code onto the link. Single and batch
 * creation both return entities that have not been saved, and UpdateCategoriesAsync repoints an
 * existing link in memory. A missing category throws BusinessException on every path.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using System.Linq;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Goods.Manager
{
    public class GoodsCategoriesManager:CustomDomainService
        
    {
        private readonly ICategoriesRepository _categoryRepository;

        public GoodsCategoriesManager(ICategoriesRepository categoryRepository) {
           _categoryRepository = categoryRepository;
        }
        public async Task<GoodsCategories> CreateAsync(
            Guid goodsId,Guid channelId, string channelCode, Guid categoryId, Guid siteId, string siteCode, int sort)
        {
            // Id and Code are copied from the row found here, so the stored category code always
            // matches the repository rather than caller input.
            var category = await _categoryRepository.FindAsync(x => x.Id == categoryId).ConfigureAwait(false);
            if (category == null)
            {
                throw new BusinessException("category 不存在");
            }
            var shopGoodsCategories = new GoodsCategories(goodsId: goodsId,
                channelId: channelId,
                channelCode: channelCode,
                categoryId: category.Id,
                categoryCode: category.Code,
                siteId: siteId,
                siteCode: siteCode,
                sort: sort);
            return shopGoodsCategories;
        }
        public async Task<List<GoodsCategories>> CreateManyAsync(
            Guid goodsId, Guid channelId, string channelCode, List<Guid> categoryIds, Guid siteId, string siteCode)
        {
            // One query fetches all requested categories. The count comparison then catches both
            // unknown ids and duplicate ids: for example, ids [A, A] return one row, 1 != 2, and
            // the call throws.
            var categoryList = await _categoryRepository.GetListAsync(x => categoryIds.Contains(x.Id)).ConfigureAwait(false);
            if (categoryList.IsNullOrEmpty()||categoryList.Count != categoryIds.Count)
            {
                throw new BusinessException("category 不存在");
            }
            // Sort numbers start at 0 and follow the order in which the repository returns rows,
            // not the order of categoryIds.
            int sort = 0;
            return categoryList.Select(x =>new GoodsCategories(goodsId: goodsId,
                channelId: channelId,
                channelCode: channelCode,
                categoryId: x.Id,
                categoryCode: x.Code,
                siteId: siteId,
                siteCode: siteCode,
                sort: sort++
                )).ToList();
        }

        public async Task UpdateCategoriesAsync(GoodsCategories goodsCategories, Guid categoryId)
        {
            var category = await _categoryRepository.FindAsync(x => x.Id == categoryId).ConfigureAwait(false);
            if (category == null)
            {
                throw new BusinessException("category 不存在");
            }
            // Only the entity in memory changes; no repository write happens in this method.
            goodsCategories.CategoryId = category.Id;
            goodsCategories.CategoryCode = category.Code;
        }
    }
}
