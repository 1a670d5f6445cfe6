/*
 * Creates points records for a user and spends points from income records that have a balance
 * left. CreateAsync resolves the site, gives the record a one-year expiry and sets its remaining
 * balance. ConsumeExpiredPointsAsync walks a user's income records in order of expiry and lowers
 * RemainderPoints through UpdateRemainderPointsAsync until the requested amount is covered.
 * GetUserPoints returns the newest record of a type. The methods build or change entities in
 * memory and do not save them.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;
using System.Collections.Generic;
using System.Linq;

namespace QuaviNia.XTime.Shop.User.Manager
{
    /// <summary>
    ///  用户积分管理器
    /// </summary>
    public class UserPointsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IUserPointsRepository _userPointsRepository;
        public UserPointsManager(
            ISitesRepository sitesRepository,
            IUserPointsRepository userPointsRepository)
        {
            _sitesRepository = sitesRepository;
            _userPointsRepository = userPointsRepository;
        }
        /// <summary>
        ///  新增积分记录
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="userId"></param>
        /// <param name="addPoints"></param>
        /// <param name="oldPoints"></param>
        /// <param name="newPoints"></param>
        /// <param name="synopsis"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<UserPoints> CreateAsync(string siteCode, Guid userId, int addPoints, int oldPoints, int newPoints, String synopsis, PointSource source, PointsType type = PointsType.Income)
        {
            // An unknown site code raises a plain Exception here rather than an ArgumentException.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new Exception("SiteCode不存在！");
            }
            // CreateTime is now and EndTime is one year later; the balance equals addPoints only
            // for a gain, so a change of -10 stores 0 and is never drawn on by
            // ConsumeExpiredPointsAsync.
            return new UserPoints(GuidGenerator.Create(),
                site.Id,
                site.Code,
                userId,
                addPoints,
                oldPoints,
                newPoints,
                synopsis,
                source,
                DateTime.Now,
                DateTime.Now.AddYears(1),
                addPoints <= 0 ? 0 : addPoints,
                type);
        }
        /// <summary>
        /// 修改剩余积分
        /// </summary>
        /// <param name="userPoints"></param>
        /// <param name="remainderPoints"></param>
        /// <returns></returns>
        public async Task UpdateRemainderPointsAsync(UserPoints userPoints, int remainderPoints)
        {
            userPoints.RemainderPoints = remainderPoints;
        }
        /// <summary>
        /// 获取扣除积分的记录
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="ConsumeCount"></param>
        /// <returns></returns>
        public async Task<List<UserPoints>> ConsumeExpiredPointsAsync(Guid UserId, int ConsumeCount)
        {
            List<UserPoints> result = new List<UserPoints>();
            //获取去年可扣除的积分
            var userExpiredPoints = await _userPointsRepository.GetListAsync(x => x.UserId == UserId && x.AddPoints > 0 && x.RemainderPoints > 0 && x.EndTime >= DateTime.Now.AddYears(-1) && x.Type == PointsType.Income).ConfigureAwait(false);
            // Only Income records with a positive gain, a positive balance and an EndTime no
            // earlier than one year ago are candidates; if there are none, an empty list is
            // returned.
            if (userExpiredPoints.Count > 0)
            {
                // Sorting by EndTime spends the records closest to expiry first.
                userExpiredPoints = userExpiredPoints.OrderBy(x=>x.EndTime).ToList();
                foreach (var userExpiredPoint in userExpiredPoints)
                {
                    // A positive difference means this record cannot cover the rest, so it is
                    // emptied and the difference carries on. Example: balances 30 and 50 with
                    // ConsumeCount 60: the first goes to 0 and leaves 30, then the second gets
                    // 30-50=-20 and keeps 20.
                    int poniisDeduction = ConsumeCount - userExpiredPoint.RemainderPoints;
                    if (poniisDeduction > 0)
                    {
                        //判断剩余扣除的积分是否大于0
                        await UpdateRemainderPointsAsync(userExpiredPoint, 0).ConfigureAwait(false);
                        result.Add(userExpiredPoint);
                        ConsumeCount = poniisDeduction;
                    }
                    else
                    {
                        // A zero or negative difference means this record covers the rest, so it
                        // keeps the absolute difference and the loop stops. If the records run out
                        // first, all of them are emptied and the uncovered amount is not reported.
                        await UpdateRemainderPointsAsync(userExpiredPoint, poniisDeduction == 0 ? 0 : Math.Abs(poniisDeduction)).ConfigureAwait(false);
                        result.Add(userExpiredPoint);
                        break;
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// 获取积分
        /// </summary>
        /// <returns></returns>
        public async Task<UserPoints> GetUserPoints(Guid userId, PointsType type)
        {
            var list = await _userPointsRepository.GetQueryableAsync().ConfigureAwait(false);
            // Newest record by CreateTime for this user and type, or null if there is none.
            return list.Where(x => x.UserId == userId && x.Type == type).OrderByDescending(x => x.CreateTime).FirstOrDefault();
        }
    }
}
