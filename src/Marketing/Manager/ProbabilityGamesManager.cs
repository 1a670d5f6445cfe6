/*
 * Builds and edits probability-game entities in memory. CreateAsync resolves the site by code
 * through the sites repository, throws when none matches, and returns a new game with a generated
 * id and the site's own id and code. UpdateStatusAsync and UpdateAsync change the game object
 * passed in. No method here saves anything, so the caller must insert or update the returned or
 * modified entity through its own repository for the change to persist.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 概率类游戏
    /// </summary>
    public class ProbabilityGamesManager : CustomDomainService
    {
        /// <summary>
        /// Only CreateAsync uses this repository; the update methods work purely on the object they
        /// receive.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;

        /// <summary>
        /// The sites repository is injected here and is the only outside dependency of this
        /// service.
        /// </summary>
        public ProbabilityGamesManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="siteCode">站点code</param>
        /// <param name="name">名称</param>
        /// <param name="code">编码</param>
        /// <param name="type">类型</param>
        /// <param name="deductionPointCount">消耗积分</param>
        /// <param name="description">描述</param>
        /// <param name="synopsis">摘要</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="joinType">参与类型</param>
        /// <param name="joinTypeLimitCount">参与周期/次数</param>
        /// <param name="joinLimitTime">参与周期最大时间值（秒）</param>
        /// <param name="totalJoinLimitTime">周期内允许次数</param>
        /// <param name="totalJoinCount">合计允许参与次数</param>
        /// <param name="totalWinnerCount">合计允许中奖次数</param>
        /// <param name="config">游戏规则</param>
        /// <param name="sort">排序</param>
        /// <param name="winCount">中奖次数</param>
        /// <param name="rules">活动规则</param>
        /// <param name="shareTitle">分享标题</param>
        /// <param name="shareDescription">分享描述</param>
        /// <param name="thumbnailImg">缩略图</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        public async Task<ProbabilityGames> CreateAsync(
                string siteCode,
                string name,
                string code,
                ProbabilityGameType type,
                int deductionPointCount,
                string description,
                string synopsis,
                DateTime startDate,
                DateTime endDate,
                ProbabilityGamesJoinType joinType,
                int joinTypeLimitCount,
                int joinLimitTime,
                int totalJoinLimitTime,
                int totalJoinCount,
                int totalWinnerCount,
                string config,
                int sort,
                int winCount,
                string rules,
                string shareTitle,
                string shareDescription,
                string thumbnailImg,
                Status status
        )
        {
            // Loads every site whose Code equals siteCode and then takes the first one in memory.
            // If several sites share a code, any one of them may be the result.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)
                .ConfigureAwait(false))
                .FirstOrDefault();
            // A plain Exception carrying the message is thrown when no site matches, so nothing is
            // built for an unknown code.
            if (site == null)
                throw new Exception("SiteCode不存在！");

            // GuidGenerator supplies the new id. Site id and code are taken from the loaded row
            // rather than the siteCode argument, and the remaining arguments are passed through in
            // order. The returned game is not yet stored.
            return new ProbabilityGames
                (
               GuidGenerator.Create(), 
             site.Id, 
             site.Code, 
             name, 
             code, 
                type, 
               deductionPointCount, 
               description,
               synopsis,
               startDate,
               endDate,
                joinType,
            joinTypeLimitCount,
            joinLimitTime,
             totalJoinLimitTime,
            totalJoinCount,
            totalWinnerCount,
               config,
             sort,
                    winCount,
                   rules,
                   shareTitle,
                   shareDescription,
                   thumbnailImg,
               status
                );
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="probabilityGames"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task UpdateStatusAsync(ProbabilityGames probabilityGames, Status status)
        {
            // Assigns in place. The method awaits nothing, so it completes synchronously, and the
            // caller still has to persist the game.
            probabilityGames.Status = status;
        }

        /// <summary>
        /// Overwrites seventeen fields on the passed game. Description, TotalJoinCount,
        /// TotalWinnerCount, Sort, Status and the site fields are not parameters, so they keep
        /// their current values. An edit to any of them needs a separate path.
        /// </summary>
        public async Task UpdateAsync(
            ProbabilityGames probabilityGames,
            string name,
            string code,
             ProbabilityGameType type,
             int deductionPointCount,
             string synopsis,
             DateTime startDate,
             DateTime endDate,
             ProbabilityGamesJoinType joinType,
             int joinTypeLimitCount,
             int joinLimitTime,
             int totalJoinLimitTime,
             string config,
             int winCount,
             string rules,
            string shareTitle,
            string shareDescription,
            string thumbnailImg
            )
        {
            probabilityGames.Name = name;
            probabilityGames.Code = code;
            probabilityGames.Type = type;
            probabilityGames.DeductionPointCount = deductionPointCount;
            probabilityGames.Synopsis = synopsis;
            probabilityGames.StartDate = startDate;
            probabilityGames.EndDate = endDate;
            probabilityGames.JoinType = joinType;
            probabilityGames.JoinTypeLimitCount = joinTypeLimitCount;
            probabilityGames.JoinLimitTime = joinLimitTime;
            probabilityGames.TotalJoinLimitTime = totalJoinLimitTime;
            probabilityGames.Config = config;
            probabilityGames.WinCount = winCount;
            probabilityGames.Rules = rules;
            probabilityGames.ShareTitle = shareTitle;
            probabilityGames.ShareDescription = shareDescription;
            // The thumbnailImg argument lands in the ThumbImg property.
            probabilityGames.ThumbImg = thumbnailImg;
        }
    }
}
