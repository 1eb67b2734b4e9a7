/*
 * Defines the codes for template type, print type, run state and target state.
 */
using SqlSugar;

namespace QUASATOR.Models.StoreManage.Request
{
    public enum TemplateType
    {
        Fixed,
        Custom
    }

    public enum PrintType
    {
        FBAInventory,
        FBAShipment,
        FBAPrePlan
    }

    /// <summary>
    /// No member has an explicit number, so each value is its position. For example, Stop = 0 and
    /// Error = 4, and reordering the members changes the stored integers.
    /// </summary>
    public enum RunState
    {
        Stop,
        Run,
        Complete,
        Delete,
        Error
    }

    public enum TargetState
    {
        Miss,
        Hit,
        Error,
        Run,
        Stop,
        Delete
    }
}
