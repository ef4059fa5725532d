/*
 * Creates movie objects, tracks them in a static id-to-object table, and passes start, stop, pause
 * and release requests to the MoviePlayer component on each. CreateMovie builds a path under a
 * movie folder and creates a hidden cube under the given parent. RegisterMovie then adds the
 * MoviePlayer and assigns the next id from a shared counter. Callers keep that id for the other
 * methods. If the license check fails, creation runs onFinished at once and returns 0, and the
 * control methods do nothing. ReleaseAllMovies destroys the tracked objects and restarts
 * numbering.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class MoviePlaybackManager
{
    /// <summary>
    /// Rebuilt on every CreateMovie call rather than once.
    /// </summary>
    private static string movieDirectory;

    /// <summary>
    /// Incremented before use, so the first id is 1 and 0 is never a registered id.
    /// </summary>
    private static int movieCount = 0;

    /// <summary>
    /// Holds one entry per live movie; ReleaseMovie and ReleaseAllMovies remove entries.
    /// </summary>
    private static Dictionary<int, GameObject> movies = new Dictionary<int, GameObject>();

    public static int CreateMovie(string cpkFileName, string movieFileName, GameObject parent, Transform reference = null, Action onFinished = null)
    {
        // The callback runs synchronously here, and the returned 0 matches no registered movie.
        if (!AppEnvironment.HasProLicense())
        {
            if (onFinished != null)
            {
                onFinished();
            }
            return 0;
        }
        MoviePlaybackManager.movieDirectory = NumberFormatter.CPCAOICKGIA() + "movie/";
        bool useCpk = false;
        string moviePath;
        // A non-empty archive name makes the path point at the archive, and movieFileName is later
        // passed separately as the movie inside it; otherwise movieFileName itself is the file.
        if (cpkFileName != string.Empty)
        {
            moviePath = Path.Combine(MoviePlaybackManager.movieDirectory, cpkFileName);
            useCpk = true;
        }
        else
        {
            moviePath = Path.Combine(MoviePlaybackManager.movieDirectory, movieFileName);
            useCpk = false;
        }
        // A missing file is only logged; the object is still created and registered.
        if (!File.Exists(moviePath))
        {
            DebugLog.PLBJJKBNOIP("this path is unavailable.check CPKFileNeme : \n" + moviePath);
        }
        // The cube only carries the MoviePlayer component; its renderer is disabled so the cube
        // mesh itself is not drawn.
        GameObject gameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        // Without a parent, the object stays at the scene root and creation continues.
        if (parent == null)
        {
            DebugLog.PLBJJKBNOIP("no parent object");
        }
        else
        {
            NumberFormatter.OFEPOMHCIBH(parent, gameObject);
            // Copying the parent's layer makes layer-based camera culling treat the movie like its
            // parent.
            gameObject.layer = parent.layer;
        }
        Transform transform = gameObject.transform;
        // The reference's local values are applied relative to the new parent, not in world space.
        if (reference != null)
        {
            transform.localScale = reference.localScale;
            transform.localPosition = reference.localPosition;
            transform.localRotation = reference.localRotation;
        }
        else
        {
            // The two-argument Vector3 leaves the z scale at 0.
            transform.localScale = new Vector3(640f, 1136f);
        }
        int movieId = RegisterMovie(moviePath, movieFileName, gameObject, onFinished, useCpk);
        // This overwrites the name RegisterMovie set. For example, id 7 gives "Movie_007", and id
        // 1234 gives "Movie_1234".
        gameObject.name = "Movie_" + movieId.ToString("000");
        return movieId;
    }

    private static int RegisterMovie(string moviePath, string movieFileName, GameObject movieObject, Action onFinished = null, bool useCpk = true)
    {
        // The counter only grows until ReleaseAllMovies resets it, so ids stay unique until then.
        MoviePlaybackManager.movieCount++;
        int movieId = MoviePlaybackManager.movieCount;
        movieObject.gameObject.name = "movie" + movieId.ToString();
        // Computed by dividing a session value by a GameOptionData value, then cast to float.
        float aspectRatio = (float)(UserSession.DFHKOPMBMEE().DBKHMPJAKIE / GameOptionData.KDPGDKAODJO);
        MoviePlayer moviePlayer = movieObject.AddComponent<MoviePlayer>();
        // The archive overload receives both the entry name and the archive path; the other
        // overload receives only the file path.
        if (useCpk)
        {
            moviePlayer.Initialize(movieFileName, moviePath, onFinished, aspectRatio);
        }
        else
        {
            moviePlayer.Initialize(moviePath, onFinished, aspectRatio);
        }
        // Dictionary.Add throws on a duplicate key; unique counter values keep that from
        // happening.
        MoviePlaybackManager.movies.Add(movieId, movieObject);
        return movieId;
    }

    public static void StartMovie(int movieId, bool isLoop = false)
    {
        if (!AppEnvironment.HasProLicense())
        {
            return;
        }
        // An unknown or already released id is only logged.
        if (!MoviePlaybackManager.movies.ContainsKey(movieId))
        {
            DebugLog.PLBJJKBNOIP("Failed to ID" + movieId.ToString() + " Object");
            return;
        }
        GameObject gameObject = MoviePlaybackManager.movies[movieId].gameObject;
        MoviePlayer component = gameObject.GetComponent<MoviePlayer>();
        component.MovieStart(isLoop);
    }

    public static void StopMovie(int movieId)
    {
        if (!AppEnvironment.HasProLicense())
        {
            return;
        }
        if (!MoviePlaybackManager.movies.ContainsKey(movieId))
        {
            DebugLog.PLBJJKBNOIP("Failed to ID" + movieId.ToString() + " Object");
            return;
        }
        GameObject gameObject = MoviePlaybackManager.movies[movieId].gameObject;
        MoviePlayer component = gameObject.GetComponent<MoviePlayer>();
        component.MovieStop();
    }

    public static void PauseMovie(int movieId)
    {
        if (!AppEnvironment.HasProLicense())
        {
            return;
        }
        if (!MoviePlaybackManager.movies.ContainsKey(movieId))
        {
            DebugLog.PLBJJKBNOIP("Failed to ID" + movieId.ToString() + " Object");
            return;
        }
        GameObject gameObject = MoviePlaybackManager.movies[movieId].gameObject;
        MoviePlayer component = gameObject.GetComponent<MoviePlayer>();
        component.MoviePause();
    }

    public static void ReleaseMovie(int movieId)
    {
        if (!AppEnvironment.HasProLicense())
        {
            return;
        }
        if (!MoviePlaybackManager.movies.ContainsKey(movieId))
        {
            DebugLog.PLBJJKBNOIP("Failed to ID" + movieId.ToString() + " Object");
            return;
        }
        // The player is released before its object is destroyed. The entry is then removed, so
        // later calls with this id only log.
        GameObject gameObject = MoviePlaybackManager.movies[movieId].gameObject;
        MoviePlayer component = gameObject.GetComponent<MoviePlayer>();
        component.MovieRelease();
        UnityEngine.Object.Destroy(component.gameObject);
        MoviePlaybackManager.movies.Remove(movieId);
    }

    /// <summary>
    /// Unlike the other public methods, this runs without the license check.
    /// </summary>
    public static void ReleaseAllMovies()
    {
        // The loop only reads the dictionary, because changing it during enumeration would
        // invalidate the enumerator. Entries are dropped afterwards in one Clear.
        Dictionary<int, GameObject>.Enumerator enumerator = MoviePlaybackManager.movies.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, GameObject> current = enumerator.Current;
            GameObject gameObject = MoviePlaybackManager.movies[current.Key].gameObject;
            // Unity's overloaded == treats destroyed objects as null, so objects destroyed
            // elsewhere are skipped.
            if (!(gameObject == null))
            {
                MoviePlayer component = MoviePlaybackManager.movies[current.Key].gameObject.GetComponent<MoviePlayer>();
                component.MovieRelease();
                UnityEngine.Object.Destroy(component.gameObject);
            }
        }
        MoviePlaybackManager.movies.Clear();
        // Resetting the counter makes the next created movie get id 1 again.
        MoviePlaybackManager.movieCount = 0;
    }
}
