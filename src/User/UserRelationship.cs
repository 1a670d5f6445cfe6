/*
 * Links a user to an optional hospital, source, inviter, hospital channel and doctor, with soft
 * delete and UserId as the only key.
 */
using System;
using JetBrains.Annotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// This entity does not implement IMultiTenant, so ABP's tenant filter does not apply to these
/// rows.
/// </summary>
public class UserRelationship : Entity, ISoftDelete
{
    public Guid UserId { get; set; }
    public Guid? HospitalId { get; set; }
    public Guid? SourceId { get; set; }
    public Guid? InviterId { get; set; }
    public Guid? HospitalChannelId { get; set; }
    public Guid? DoctorId { get; set; }

    public bool IsDeleted { get; set; }

    public override object[] GetKeys()
    {
        // The collection expression builds a one-element object array, so ABP identifies the
        // record by UserId alone.
        return [UserId];
    }

    protected UserRelationship()
    { }
    
    /// <summary>
    /// Any of the five links may be null when the user has no such association; only UserId is
    /// required.
    /// </summary>
    public UserRelationship(Guid userId, Guid? hospitalId, Guid? sourceId, Guid? inviterId, Guid? hospitalChannelId, Guid? doctorId)
    {
        UserId = userId;
        HospitalId = hospitalId;
        SourceId = sourceId;
        InviterId = inviterId;
        this.HospitalChannelId = hospitalChannelId;
        this.DoctorId = doctorId;
    }
}
