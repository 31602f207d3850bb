/*
 * Request and response contracts: requests assemble a list of strings and responses parse one,
 * each given a tick count.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using DG.Tweening;

namespace GameBase
{
    public interface IRequest
    {
        List<string> Assemble(long ticks);
    }

    public interface IResponse
    {
        void Parse(List<string> strList, long ticks);
    }
}
