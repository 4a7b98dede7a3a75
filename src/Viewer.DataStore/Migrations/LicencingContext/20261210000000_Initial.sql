CREATE TABLE IF NOT EXISTS "__EFMigrationsHistory" (
    "MigrationId" TEXT NOT NULL CONSTRAINT "PK___EFMigrationsHistory" PRIMARY KEY,
    "ProductVersion" TEXT NOT NULL
);

CREATE TABLE "Activations" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_Activations" PRIMARY KEY AUTOINCREMENT,
    "ActivationDetails" TEXT NOT NULL
);

CREATE TABLE "EncryptedPermitRecords" (
    "Id" INTEGER NOT NULL CONSTRAINT "PK_EncryptedPermitRecords" PRIMARY KEY AUTOINCREMENT,
    "AddedAt" TEXT NOT NULL,
    "EncryptedPermit" TEXT NOT NULL
);

INSERT INTO "__EFMigrationsHistory" ("MigrationId", "ProductVersion")
VALUES ('20261210000000_Initial', '10.0.15');
