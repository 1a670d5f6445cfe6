/*
 * Persisted detail record for a goods row, holding unbounded Content and Config strings plus site
 * identifiers, with setters open only inside this assembly.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.Shop.Goods;

public class GoodsInfo : Entity, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; internal set; }
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    public Guid GoodsId { get; internal set; }
    public string Content { get; internal set; }
    public string Config {get; internal set; }

    /// <summary>
    /// GoodsId is the sole key, so each goods has at most one info row.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[]
        {
            GoodsId
        };
    }

    protected GoodsInfo() { }

    /// <summary>
    /// Copies its arguments directly; TenantId is not a parameter and is left for later assignment.
    /// </summary>
    internal GoodsInfo(Guid siteId, string siteCode, Guid goodsId, string content, string config)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        GoodsId = goodsId;
        Content = content;
        this.Config = config;
    }

}
