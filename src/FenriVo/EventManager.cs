using CyvoTia;
using UnityEngine;

namespace FenriVo
{    
    /// <summary>
    /// Handler type for events that take no arguments and return nothing.
    /// </summary>
    public delegate void EmptyEventHandler();
}
