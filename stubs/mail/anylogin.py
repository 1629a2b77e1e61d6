# Stand-in for the site's mail server: Debian's aiosmtpd behind STARTTLS. This handler takes any
# login and, as aiosmtpd's Mailbox, stores every message in the Maildir given on the command line.
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult


class AnyLogin(Mailbox):
    async def auth_LOGIN(self, server, args):
        if len(args) == 1:
            await server.challenge_auth("Username:")
        await server.challenge_auth("Password:")
        return AuthResult(success=True)

    async def auth_PLAIN(self, server, args):
        if len(args) == 1:
            await server.challenge_auth("")
        return AuthResult(success=True)
