/*
 * Holds a search's abort and done flags and its result list, all publicly readable and writable
 * with no locking.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorrorio;
using Lorrorio.Core;
using UnityEngine;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Data;
using UnityEngine.Events;
using Newtonsoft.Json.Linq;
using MTGPQ.Events;
using MTGPQ.Service;

public class ThreadedSearchHandle<T>
{
    public bool Aborted { get; set; }
    public bool IsDone { get; set; }
    public List<T> Results { get; set; }
}
