using System;

namespace RaldeVik.Objects
{
    /// <summary>
    /// How this installation handles leads. A FRANCHISEE loses lead editing once an order exists;
    /// otherwise only open leads may be edited.
    /// </summary>
    enum LeadType
    {
        NORMAL,
        FRANCHISEE
    }
}
