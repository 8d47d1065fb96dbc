/*
 * Defines the messages that replicate application user role records. Created and Updated carry a
 * full role record: the user, the role type, the optional client, operation and module scope, and
 * the audit fields. Deleted carries only the record Id. The three Bulk records each wrap a list of
 * one of these, so a batch of changes can travel as a single IDataMessage.
 */
using System.ComponentModel.DataAnnotations;
using dalrimex.Agency.Core.Domain.Modules;
using dalrimex.Bus.Contracts;

namespace solneVik.Permissions.Bus.Replication;

public static class ApplicationUserRoleEvent
{
    public sealed record Created : Domain.ApplicationUserRoles.IApplicationUserRole
    {
        public Guid Id { get; set; }
        public Guid ApplicationUserId { get; set; }
        public PermissionRoleType PermissionRoleType { get; set; }
        public Guid? ClientId { get; set; }
        public Guid? OperationId { get; set; }
        public ModuleType? Module { get; set; }
        /// <summary>
        /// StringLength caps the value at 120 characters only where DataAnnotations validation is
        /// run; the attribute alone does not stop longer values being assigned.
        /// </summary>
        [StringLength(120)] public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        [StringLength(120)] public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Has the same shape as Created, so both are handled as IApplicationUserRole.
    /// </summary>
    public sealed record Updated : Domain.ApplicationUserRoles.IApplicationUserRole
    {
        public Guid Id { get; set; }
        public Guid ApplicationUserId { get; set; }
        public PermissionRoleType PermissionRoleType { get; set; }
        public Guid? ClientId { get; set; }
        public Guid? OperationId { get; set; }
        public ModuleType? Module { get; set; }
        [StringLength(120)] public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        [StringLength(120)] public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Does not implement IApplicationUserRole, so it carries no scope or audit data.
    /// </summary>
    public sealed record Deleted
    {
        public Guid Id { get; set; }
    }

    public sealed record BulkCreated : IDataMessage<Created>
    {
        /// <summary>
        /// Starts as an empty list, so a new message has no items rather than null Data.
        /// </summary>
        public IList<Created> Data { get; set; } = [];

    }

    public sealed record BulkUpdated : IDataMessage<Updated>
    {
        public IList<Updated> Data { get; set; } = [];
    }

    public sealed record BulkDeleted : IDataMessage<Deleted>
    {
        public IList<Deleted> Data { get; set; } = [];
    }
}
