using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>A site server's answer to a change of its parameters, field by field as it sent them.</summary>
    public class ChangeLabServerParametersResponse : Dictionary<string, object>
    {
    }
}
