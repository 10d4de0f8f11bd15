using System.Linq.Expressions;
using UnityEngine;

namespace CustomCode
{    
    /// <summary>
    /// Distinct from FenriVo.EmptyEventHandler; a file using both namespaces must qualify the name.
    /// </summary>
    public delegate void EmptyEventHandler();
}
