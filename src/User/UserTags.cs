/*
 * Links a user to a tag with a weight, as an entity whose identity is the pair of UserId and
 * TagId, not a single id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户标签
/// </summary>
public class UserTags : Entity
{
    /// <summary>
    /// 用户Id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid UserId { get; set; }

    /// <summary>
    /// 标签Id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid TagId { get; set; }

    /// <summary>
    /// 权重(用于结果排序)
    /// </summary>
    public decimal Weight { get; set; }

    /// <inheritdoc/>
    public override object[] GetKeys()
    {
        // The returned order, UserId then TagId, is the order in which the key values are
        // reported.
        return new object[] { UserId, TagId };
    }

    /// <summary>
    /// Used by EF Core when loading rows.
    /// </summary>
    protected UserTags()
    { }

    /// <summary>
    /// When weight is omitted it defaults to 0.
    /// </summary>
    public UserTags(Guid userId, Guid tagId, decimal weight = 0)
    {
        UserId = userId;
        TagId = tagId;
        Weight = weight;
    }
}
