/*
 * Static helpers that write logs at a fixed level and read services and the current user from a
 * context. Each level has a logger overload and a context overload, with and without an exception;
 * the context overloads only look up context?.Log and forward, so the same null handling applies
 * to both. The remaining extensions forward service lookups to the context's default methods and
 * derive the acting user id from CurrentIdentity.
 */
using System;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// Static calls that take the context or logger first, so call sites read the same for both.
    /// A null logger or context drops the line.
    /// </summary>
    public static partial class ZContexts
    {
        /// <summary>
        /// Each logger overload maps to one ZEventLevel (Information writes ZEventLevel.Info); with
        /// a null logger, Write is never called.
        /// </summary>
        public static void Verbose(IZLogger log, string template, params object[] args) => log?.Write(ZEventLevel.Verbose, template, args);

        public static void Verbose(IZLogger log, Exception e, string template, params object[] args) => log?.Write(ZEventLevel.Verbose, e, template, args);

        public static void Debug(IZLogger log, string template, params object[] args) => log?.Write(ZEventLevel.Debug, template, args);

        public static void Debug(IZLogger log, Exception e, string template, params object[] args) => log?.Write(ZEventLevel.Debug, e, template, args);

        public static void Information(IZLogger log, string template, params object[] args) => log?.Write(ZEventLevel.Info, template, args);

        public static void Information(IZLogger log, Exception e, string template, params object[] args) => log?.Write(ZEventLevel.Info, e, template, args);

        public static void Warning(IZLogger log, string template, params object[] args) => log?.Write(ZEventLevel.Warning, template, args);

        public static void Warning(IZLogger log, Exception e, string template, params object[] args) => log?.Write(ZEventLevel.Warning, e, template, args);

        public static void Error(IZLogger log, string template, params object[] args) => log?.Write(ZEventLevel.Error, template, args);

        public static void Error(IZLogger log, Exception e, string template, params object[] args) => log?.Write(ZEventLevel.Error, e, template, args);

        /// <summary>
        /// A null context and a context whose Log is null both end in a null logger, so the line is
        /// dropped in either case.
        /// </summary>
        public static void Verbose(IZContext context, string template, params object[] args) => Verbose(context?.Log, template, args);

        public static void Verbose(IZContext context, Exception e, string template, params object[] args) => Verbose(context?.Log, e, template, args);

        public static void Debug(IZContext context, string template, params object[] args) => Debug(context?.Log, template, args);

        public static void Debug(IZContext context, Exception e, string template, params object[] args) => Debug(context?.Log, e, template, args);

        public static void Information(IZContext context, string template, params object[] args) => Information(context?.Log, template, args);

        public static void Information(IZContext context, Exception e, string template, params object[] args) => Information(context?.Log, e, template, args);

        public static void Warning(IZContext context, string template, params object[] args) => Warning(context?.Log, template, args);

        public static void Warning(IZContext context, Exception e, string template, params object[] args) => Warning(context?.Log, e, template, args);

        public static void Error(IZContext context, string template, params object[] args) => Error(context?.Log, template, args);

        public static void Error(IZContext context, Exception e, string template, params object[] args) => Error(context?.Log, e, template, args);

        /// <summary>
        /// Binds to the interface's default GetService and does not call itself, because an
        /// instance member is preferred over an extension. Unlike CurrentUserId, a null context
        /// throws NullReferenceException here.
        /// </summary>
        public static T GetService<T>(this IZContext context) where T : class => context.GetService<T>();

        public static T GetRequiredService<T>(this IZContext context) where T : class => context.GetRequiredService<T>();

        /// <summary>
        /// True only when the identity's user has a non-null id; a null context, identity or user
        /// gives false.
        /// </summary>
        public static bool IsLoggedIn(this IZContext context) => CurrentUserId(context) != null;

        public static string CurrentUserId(this IZContext context) => context?.CurrentIdentity?.IZUser?.Id;

        /// <summary>
        /// The id the caller may act for: its own when none is given, the given one when it is the
        /// caller's own or the caller is an admin.
        /// </summary>
        public static string CheckCurrentUserId(this IZContext context, string userId = null)
        {
            var user = context?.CurrentIdentity?.IZUser;
            // The login check comes first, so even a caller naming a userId gets this exception
            // when there is no signed-in user.
            if (user?.Id == null) throw new ParameterZException(context, "Not logged in");
            // A null userId or the caller's own id returns the caller's id, e.g. a caller "u1"
            // asking for null gets "u1".
            if (userId == null || userId == user.Id) return user.Id;
            // Roles compare in ZUserRole's order, and Admin is the last member, so only Admin
            // passes: an Admin "u1" asking for "u2" gets "u2", while a Moderator gets the
            // exception below.
            if (user.Role >= Auth.ZUserRole.Admin) return userId;
            throw new ParameterZException(context, "Not allowed to act for another user");
        }
    }
}
