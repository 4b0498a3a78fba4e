using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Anomalies;

namespace dalrimex.Programme.Core.Domain.Settings;

/// <summary>
/// Represents settings for a specific anomaly detection rule.
/// </summary>
public interface IAnomalySettings : IAuditable
{
    /// <summary>
    /// Gets or sets the event identifier these settings belong to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the anomaly type these settings apply to.
    /// </summary>
    AnomalyType Type { get; set; }

    /// <summary>
    /// Gets or sets the status that will be applied to detected anomalies.
    /// </summary>
    AnomalyStatus Status { get; set; }

    /// <summary>
    /// Gets or sets whether this anomaly detection is enabled.
    /// </summary>
    bool Enabled { get; set; }

    /// <summary>
    /// Gets or sets the order in which anomalies should be displayed.
    /// </summary>
    int Order { get; set; }
}
