/*
 * Search form for scores. Clicking the button runs BeginSearch, which first calls the callback
 * with null to signal that a search has started. A blank query stops there with Results set to
 * null. Otherwise the query is sent to analytics, scores are requested from the songs query, and
 * the results are stored and passed to the callback.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using System;
using System.Collections.Generic;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Songs.Scores;
using UnityEngine.UIElements;

namespace Pages.Account.UserSettings.Search
{
    public class SearchMusicFormController : TuneUiController
    {
        public List<Score> Results { get; private set; }
        readonly Button _searchBtn;
        readonly TextField _searchField;
        readonly Action<List<Score>> _searching;

        public SearchMusicFormController(IZ.Core.Contexts.IZContext context, VisualElement root, Action<List<Score>> onSearching) : base(context, root)
        {
            _searchBtn = Q<Button>("searchBtn");
            _searchBtn.RegisterCallback<ClickEvent>(e => BeginSearch().Forget());
            _searchField = Q<TextField>("searchField");
            _searching = onSearching;
        }

        async UniTask BeginSearch()
        {
            // Results is briefly an empty list while the null notification goes out, and it is
            // replaced before any further callback.
            Results = new List<Score>();
            _searching.Invoke(null);
            if (string.IsNullOrWhiteSpace(_searchField.text))
            {
                Results = null;
                return;
            }

            Context.Analytics?.Search(_searchField.text);
            var results = await Context.BeginRequest<SongsQuery>().SearchScores(new SearchSongsArgs
            {
                Context = Context,
                Query = _searchField.text
            }).Execute();

            Results = results;
            _searching.Invoke(Results);
        }

        public override void RenderData()
        {
        }
    }
}
