"""Stand-in for flask_cors, which moto_server imports and which can't be had here: CORS(app) returns the app."""


def CORS(app, *args, **kwargs):
    return app
