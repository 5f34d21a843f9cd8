-- 用户库：用户名和头像（图片字节，可以为空）
CREATE DATABASE IF NOT EXISTS obvovio CHARACTER SET utf8mb4;
USE obvovio;

CREATE TABLE IF NOT EXISTS tbUsers (
    id INT AUTO_INCREMENT PRIMARY KEY,
    userName VARCHAR(50) NOT NULL UNIQUE,
    face LONGBLOB NULL
);

DROP PROCEDURE IF EXISTS GetProcSelectTbUsersForUserName;
CREATE PROCEDURE GetProcSelectTbUsersForUserName(IN userName VARCHAR(50))
    SELECT * FROM tbUsers WHERE tbUsers.userName = userName;
